/*
 * Holds the settings that export tasks add to the base task: the target directory and file name,
 * where to save, the overwrite and model-directory flags, and an export profile with its mode.
 * Each setting's backing field carries a GTXmlField name. Equals, CloneFrom and ToString each
 * handle the same eight export members after calling the base class, so a new member has to be
 * added to all three.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Enums;
using System;
using System.Xml.Serialization;

namespace ModelProcessor.Tasks;

public abstract class AbsExportTaskDM : AbsTaskDM {

    /// <summary>
    /// Both path strings start empty rather than null, which the instance Equals calls on
    /// ExportFileName and ExportDir rely on. Subclasses choose the starting profile mode, and it is
    /// FromSettings when they pass none.
    /// </summary>
    protected AbsExportTaskDM(ExportMode defaultProfileMode=ExportMode.FromSettings) {
        ExportDir = "";
        ExportFileName = "";
        ExportProfile=string.Empty;
        ExportProfileMode = defaultProfileMode;
    }

    /// <summary>
    /// This overloads object.Equals rather than overriding it. Null gives false and the same
    /// reference gives true. Otherwise base.Equals and all eight export members must match, with
    /// strings compared ordinally.
    /// </summary>
    public bool Equals(AbsExportTaskDM? other) {
        if (other == null) {
            return false;
        }
        if (ReferenceEquals(this, other)) {
            return true;
        }

        return base.Equals(other)
        && IsExportToModelDirectoryActive == other.IsExportToModelDirectoryActive
        && SaveFileTo == other.SaveFileTo
        && ExportProfile == other.ExportProfile
        && ExportProfileMode == other.ExportProfileMode
        && ExportFileName.Equals(other.ExportFileName)
        && ExportDir.Equals(other.ExportDir)
        && IsOverwriteActive == other.IsOverwriteActive
        && Medium == other.Medium;
    }

    #region exportDir
    [field: GTXmlField("ExportDir")]
    public string ExportDir { get; set; }
    #endregion exportDir

    [field: GTXmlField("ExportFileName")]
    public string ExportFileName { get; set; }

    [field: GTXmlField("IsExportToModelDirectoryActive")] 
    public bool IsExportToModelDirectoryActive { get; set; }

    [field: GTXmlField("IsOverwriteActive")] 
    public bool IsOverwriteActive { get; set; }

    /// <summary>
    /// The base copy runs first, then instance is cast once per member. An argument of another type
    /// therefore throws InvalidCastException after the base members have already been copied.
    /// </summary>
    public override void CloneFrom(object instance) {
        base.CloneFrom(instance);
        ExportFileName = ((AbsExportTaskDM)instance).ExportFileName;
        ExportDir = ((AbsExportTaskDM)instance).ExportDir;
        SaveFileTo = ((AbsExportTaskDM)instance).SaveFileTo;
        IsExportToModelDirectoryActive = ((AbsExportTaskDM)instance).IsExportToModelDirectoryActive;
        IsOverwriteActive = ((AbsExportTaskDM)instance).IsOverwriteActive;
        Medium= ((AbsExportTaskDM)instance).Medium;
        ExportProfile = ((AbsExportTaskDM)instance).ExportProfile;
        ExportProfileMode= ((AbsExportTaskDM)instance).ExportProfileMode;
    }

    /// <summary>
    /// Joins eight pieces with an empty delimiter, so each piece supplies its own leading comma.
    /// The text opens with a literal double brace, e.g. "...{{ExportDir: out, ExportFileName:
    /// a.xml, SaveTo: ...".
    /// </summary>
    public override string ToString() {
        string delim = "";
            string[] taggedText = new string[8];
            taggedText[0] = base.ToString();
            taggedText[1] = "{{ExportDir: " + ExportDir;
           taggedText[2] = ", ExportFileName: " + ExportFileName;

            taggedText[3] = ", SaveTo: " + SaveFileTo.ToString();
            taggedText[4] = ", Profile: " + ExportProfile;
            taggedText[5] = ", Mode: " + ExportProfileMode.ToString();
            taggedText[6] = ", IsExportToModelDirectoryActive: " +IsExportToModelDirectoryActive.ToString();
            taggedText[7] = ", IsOverWriteActive: " + IsOverwriteActive.ToString() + ", Medium: " + Medium.ToString();

        return String.Join(delim, taggedText);
    }
    /// <summary>
    /// Medium is still compared, cloned and printed alongside SaveFileTo despite the obsolete mark.
    /// </summary>
    [Obsolete("Use SaveFileTo instead!")][field: GTXmlField("Medium")]  public MPMedium Medium { get; set; }
    [field: GTXmlField("SaveTo")] public ReportDefinitionTask.SaveTo SaveFileTo { get; set; }
    [field: GTXmlField("ExportProfile")] public string ExportProfile { get; set; }
    [field: GTXmlField("ExportProfileMode")] public ExportMode ExportProfileMode { get; set; }
}
