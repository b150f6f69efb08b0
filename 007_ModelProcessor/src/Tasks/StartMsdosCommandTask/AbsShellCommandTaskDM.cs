using System;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.StartMsdosCommandTask
{
    /// <summary>
    /// Abstract DataModel for a Task that executes shell commands
    /// </summary>
    public abstract class AbsShellCommandTaskDM : AbsTaskDM
    {
        /// <summary>
        /// This member is only used for deserialising the option from MP <= 3.0.
        /// </summary>
        [GTXmlField("RunBeforeOpeningFile")]
        [Obsolete("Moved to project settings")]
        private bool _runBeforeOpeningFile = false;

        /// <summary>
        /// A scripted or inline shell/cmd script
        /// </summary>
        [field: GTXmlField("InlineScript")]
        public string InlineScript { get; set; } = "";

        /// <summary>
        /// Option to Run the Command in Background
        /// </summary>
        [field: GTXmlField("RunInBackground")]
        public bool RunInBackground { get; set; } = false;

        /// <summary>
        /// Time to wait until the Program should proceed after running the shell script
        /// </summary>
        [field: GTXmlField("WaitTime")]
        public string WaitTime { get; set; } = "";

        /// <summary>
        /// Should the stdout (Standard Output) be saved by MP to a LogFile
        /// </summary>
        [field: GTXmlField("SaveStdout")]
        public string SaveStdout { get; set; } = "";

        /// <summary>
        /// Should the sterr (Error Output) be saved a System Variable
        /// </summary>
        [field: GTXmlField("SaveStderr")]
        public string SaveStderr { get; set; } = "";

        /// <summary>
        /// Should the return code (exit code)  be saved a System Variable
        /// </summary>
        [field: GTXmlField("SaveRetCode")]
        public string SaveRetCode { get; set; } = "";

        /// <summary>
        /// Contains a set of arbitrary arguments which will be given to the command or script. 
        /// </summary>
        [field: GTXmlField("Arguments")]
        public string Arguments { get; set; } = "";

        /// <summary>
        /// Copies every setting, including the obsolete RunBeforeOpeningFile flag, so a clone of a
        /// task loaded from an old file keeps that value until it is moved to the project settings.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException when instance is not a shell command task; a
            // null instance gets past the cast and then fails on the first member access.
            AbsShellCommandTaskDM from = (AbsShellCommandTaskDM) instance;
            base.CloneFrom(from);

            InlineScript = from.InlineScript;
            RunInBackground = from.RunInBackground;
            _runBeforeOpeningFile = from._runBeforeOpeningFile;
            WaitTime = from.WaitTime;
            SaveStdout = from.SaveStdout;
            SaveStderr = from.SaveStderr;
            SaveRetCode = from.SaveRetCode;
            Arguments = from.Arguments;
        }

        /// <summary>
        /// Two tasks are equal only when the base data and every shell setting match, the obsolete
        /// flag included. The strings are compared with Equals on this side, so a null
        /// InlineScript, WaitTime or other string here throws instead of returning false.
        /// </summary>
        protected bool Equals(AbsShellCommandTaskDM other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return 
                base.Equals(other) 
                && InlineScript.Equals(other.InlineScript) 
                && RunInBackground.Equals(other.RunInBackground) 
                && _runBeforeOpeningFile.Equals(other._runBeforeOpeningFile) 
                && WaitTime.Equals(other.WaitTime) 
                && SaveStdout.Equals(other.SaveStdout) 
                && SaveStderr.Equals(other.SaveStderr) 
                && SaveRetCode.Equals(other.SaveRetCode) 
                && Arguments.Equals(other.Arguments);
        }

        /// <summary>
        /// The first line holds the script. The second line lists the remaining settings, the
        /// obsolete flag among them, so that old values still show up in logs.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()} - Start Command {InlineScript}\n" +
                   $"Run in Background: {RunInBackground} RunBeforeOpeningFile {_runBeforeOpeningFile} WaitTime {WaitTime}. Save Out: {SaveStdout} Err: {SaveStderr} Ret: {SaveRetCode} Args: {Arguments}";
        }
    }
}
