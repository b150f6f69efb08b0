/*
 * Bindable connection surface for a view: run and stop commands, an IsRunning flag, the program
 * log and an ExecutionFinished event.
 */
using CommunityToolkit.Mvvm.Input;

using LogTree;

using System;
using System.ComponentModel;

namespace ModelProcessor.Client
{
    public interface IClientConnection : INotifyPropertyChanged
    {
        IRelayCommand<object> RunCommand { get; }

        IRelayCommand StopCommand { get; }

        event EventHandler<ExecutionResult> ExecutionFinished;

        bool IsRunning { get; }

        Log ProgramLog { get; }
    }
}
