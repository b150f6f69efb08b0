/*
 * Holds five serialized settings fields and supports copying and comparing by value. Clone creates
 * a fresh instance and fills it through CloneFrom, and CloneFrom also lets an existing instance
 * take over another's values in place. Equals compares every field, with the file history compared
 * entry by entry in order. GetHashCode leaves the history out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Settings
{
    /// <summary>
    /// How the program reaches Creo, which update channel it follows and the project files opened
    /// last. Saved in ModelProcessor.xml in the config folder.
    /// </summary>
    [GTXmlType("ModelProcessorSettings")]
    public sealed class ModelProcessorSettingsDM : IDeepCopyable<ModelProcessorSettingsDM>, IEquatable<ModelProcessorSettingsDM>, ISettingsDM
    {
        /// <summary>
        /// The Creo installation folder used with CreoStartMode.UseCreoInstallation.
        /// </summary>
        [field: GTXmlField("CreoDir")]
        public string CreoDir { get; set; } = "";

        [field: GTXmlField("CreoStartCommand")]
        public string CreoStartCommand { get; set; } = "";

        /// <summary>
        /// No initializer is given, so a new instance starts at the enum's default value.
        /// </summary>
        [field: GTXmlField("StartMode")]
        public CreoStartMode StartMode { get; set; }

        /// <summary>
        /// Starts as the channel this program was built for.
        /// </summary>
        [field: GTXmlField("UpdateChannel")]
        public VersionChannel UpdateChannel { get; set; } =
            Assembly.GetExecutingAssembly().GetCustomAttribute<VersionChannelAttribute>()?.Channel ?? VersionChannel.Release;

        /// <summary>
        /// Full names of the project files saved or opened last, the latest first.
        /// </summary>
        [field: GTXmlField("FileHistory")]
        public List<string> FileHistory { get; set; } = [];

        /// <summary>
        /// Both explicit interface versions forward to the typed Clone, so all three return the
        /// same kind of copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        ISettingsDM IDeepCopyable<ISettingsDM>.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// An instance of another type throws InvalidCastException; a null instance fails when its
        /// first field is read.
        /// </summary>
        public void CloneFrom(object instance)
        {
            var tmp = (ModelProcessorSettingsDM)instance;
            CreoDir = tmp.CreoDir;
            CreoStartCommand = tmp.CreoStartCommand;
            StartMode = tmp.StartMode;
            UpdateChannel = tmp.UpdateChannel;
            // A new list is built, so later edits to one history do not reach the other, while the
            // path strings themselves are shared.
            FileHistory = [.. tmp.FileHistory];
        }

        public ModelProcessorSettingsDM Clone()
        {
            var clone = new ModelProcessorSettingsDM();
            clone.CloneFrom(this);
            return clone;
        }

        public bool Equals(ModelProcessorSettingsDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Order counts in the history: the same files in a different order are not equal.
            return CreoDir == other.CreoDir
                   && CreoStartCommand == other.CreoStartCommand
                   && StartMode == other.StartMode
                   && UpdateChannel == other.UpdateChannel
                   && FileHistory.SequenceEqual(other.FileHistory);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || Equals(obj as ModelProcessorSettingsDM);
        }

        /// <summary>
        /// The history is left out, so instances that differ only in their history get the same
        /// hash; equal instances still hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(CreoDir, CreoStartCommand, StartMode, UpdateChannel);
        }

        public string FileName => "ModelProcessor.xml";

        public string SettingsPageTitleKey => "GlobalSettings_ModelProcessorSettingsPage_Title";

        public string SettingsPageDescriptionKey => "GlobalSettings_ModelProcessorSettingsPage_Description";
    }
}
