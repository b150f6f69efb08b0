/*
 * Holds a project's descriptive and open-behaviour settings. These are author, dates, name and
 * description as strings, plus whether models open through a mapkey, a pre-open task, the mapkey
 * task itself, and a flag for unlocking models that are not checked out. The GTXmlField attributes
 * map fields to XML elements, and the string properties reject null. Equality and cloning both
 * cover every stored member; the two task members are compared through their own Equals and get
 * fresh Clone() results on copy.
 */
using System;
using CyraRel.Attributes;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EmptyTask;
using ModelProcessor.Tasks.RunMapkeyTask;
using ModelProcessorControls.DataClasses;
using NLog;

namespace ModelProcessor.CommonSource.MPZDataModels;

[GTXmlType("Metadata")]
public sealed class MPZMetadata : IEquatable<MPZMetadata>, IDeepCopyable<MPZMetadata> {
    [GTXmlField("Author")]
    private string _author = "";

    [GTXmlField("DateCreated")]
    private string _dateCreated = "";

    [GTXmlField("DateModified")]
    private string _dateModified = "";

    /// <summary>
    /// Stored under the element "Description" rather than the field's own name; _projectName
    /// likewise uses "Name".
    /// </summary>
    [GTXmlField("Description")]
    private string _projectDescription = "";

    [GTXmlField("Name")]
    private string _projectName = "";

    public string Author {
        get => _author;
        // Null raises ArgumentNullException, while an empty string is accepted.
        set => _author = value ?? throw new ArgumentNullException(nameof(Author));
    }

    public string DateCreated {
        get => _dateCreated;
        set => _dateCreated = value ?? throw new ArgumentNullException(nameof(DateCreated));
    }

    public string DateModified {
        get => _dateModified;
        set => _dateModified = value ?? throw new ArgumentNullException(nameof(DateModified));
    }

    public string ProjectDescription {
        get => _projectDescription;
        set => _projectDescription = value ?? throw new ArgumentNullException(nameof(ProjectDescription));
    }

    public string ProjectName {
        get => _projectName;
        set => _projectName = value ?? throw new ArgumentNullException(nameof(ProjectName));
    }

    /// <summary>
    /// The field: target puts the XML mapping on the auto-property's backing field, matching how
    /// the string fields are mapped.
    /// </summary>
    [field: GTXmlField("OpenModelUsingMapkey")]
    public bool OpenModelUsingMapkey { get; set; } = false;

    [field: GTXmlField("PreOpenScript")]
    public AbsTaskNodeDM PreOpenScript { get; set; } = new EmptyTaskDM();

    [field: GTXmlField("OpenMapkey")]
    public RunMapkeyTaskDM OpenMapkey { get; set; } = new RunMapkeyTaskDM();

    [field: GTXmlField("UnlockNonCheckedOutModels")]
    public bool UnlockNonCheckedOutModels { get; set; } = false;

    /// <summary>
    /// Compares all nine stored members; the two task members use their own Equals, so their
    /// equality rules apply here.
    /// </summary>
    public bool Equals(MPZMetadata? other) {
        if (other is null) {
            return false;
        }
        if (this == other) {
            return true;
        }
        if (UnlockNonCheckedOutModels != other.UnlockNonCheckedOutModels) {
            return false;
        }
        if (_author != other._author) {
            return false;
        }
        if (_dateCreated != other._dateCreated) {
            return false;
        }
        if (_dateModified != other._dateModified) {
            return false;
        }
        if (_projectDescription != other._projectDescription) {
            return false;
        }
        if (OpenModelUsingMapkey != other.OpenModelUsingMapkey) {
            return false;
        }
        if (!PreOpenScript.Equals(other.PreOpenScript)) {
            return false;
        }
        if (!OpenMapkey.Equals(other.OpenMapkey)) {
            return false;
        }
        return _projectName == other._projectName;
    }

    public override bool Equals(object? obj) {
        if (obj is null) {
            return false;
        }
        if (this == obj) {
            return true;
        }
        if (obj.GetType() != GetType()) {
            return false;
        }
        return Equals((MPZMetadata)obj);
    }

    /// <summary>
    /// The explicit ICloneable implementation forwards to the typed Clone, so both entry points
    /// produce the same kind of copy.
    /// </summary>
    object ICloneable.Clone() => Clone();

    /// <summary>
    /// The cast throws InvalidCastException for any argument that is not MPZMetadata. The task
    /// members receive their own Clone() results instead of sharing the source's references.
    /// </summary>
    public void CloneFrom(object instance) {
        _projectName = ((MPZMetadata)instance)._projectName;
        UnlockNonCheckedOutModels = ((MPZMetadata)instance).UnlockNonCheckedOutModels;
        _author = ((MPZMetadata)instance)._author;
        _dateCreated = ((MPZMetadata)instance)._dateCreated;
        _dateModified = ((MPZMetadata)instance)._dateModified;
        _projectDescription = ((MPZMetadata)instance)._projectDescription;
        PreOpenScript = ((MPZMetadata)instance).PreOpenScript.Clone();
        OpenModelUsingMapkey = ((MPZMetadata)instance).OpenModelUsingMapkey;
        OpenMapkey = ((MPZMetadata)instance).OpenMapkey.Clone();
    }

    public MPZMetadata Clone() {
        MPZMetadata res = new();
        res.CloneFrom(this);
        return res;
    }

    public override string ToString() => $"MPX Project Description for {ProjectName} by {Author}," + $" created on {DateCreated}: modified on {DateModified}: {ProjectDescription}. " +
                                         $"Pre-Open Script: {PreOpenScript}, open Mapkey ({OpenModelUsingMapkey}): {OpenMapkey}. Windchill: Unlock {UnlockNonCheckedOutModels}";
}
