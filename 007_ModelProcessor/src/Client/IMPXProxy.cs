/*
 * Entry point for running MPX/MPZ files. Run handles one file with its working directory and model
 * file name. RunInBatchMode walks a FileHistory in a given RunMode, and Cancel stops the current
 * run. Results arrive through ExecutionFinished.
 */
using ModelProcessor.Collector;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.Logging;
using ModelProcessor.ViewModels;

using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ModelProcessor.Client
{
    internal interface IMPXProxy : INotifyPropertyChanged
    {
        internal void Run(
            string fullMpzFileName,
            string relativePathToRunXmlFile,
            string channelIpAddress,
            ILogTreeOwner executedFile,
            TaskResourcesVM resources,
            string creoWorkingDir,
            string creoModelFileName);

        Task RunInBatchMode(
            string fullMpzFileName,
            string relativePathToRunXmlFile,
            string channelIpAddress,
            TaskResourcesVM resources,
            FileHistory files,
            RunMode mode);

        CreoRuntimeInfo PathToCreo { get; }

        void Cancel();

        event EventHandler<ExecutionResult> ExecutionFinished;

        /// <summary>
        /// Public so that subscribed controllers' events can be forwarded through this single
        /// point.
        /// </summary>
        void OnExecutionFinished(object sender, ExecutionResult result);
    }
}
