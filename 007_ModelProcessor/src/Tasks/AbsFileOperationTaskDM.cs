using CyraRel.Attributes;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the tasks that copy, move or delete a file: the file the task works on and, for copy
/// and move, where it goes.
/// </summary>
public abstract class AbsFileOperationTaskDM : AbsTaskDM
{
    #region Properties

    /// <summary>
    /// Path and name of the file the task works on.
    /// </summary>
    [field: GTXmlField("SourceFile")]
    public string SourceFile { get; set; } = "";

    /// <summary>
    /// Path and name the file is copied or moved to; a delete task leaves it empty.
    /// </summary>
    [field: GTXmlField("TargetFile")]
    public string TargetFile { get; set; } = "";

    #endregion Properties

    #region Methods

    public override void CloneFrom(object instance)
    {
        var other = (AbsFileOperationTaskDM)instance;
        base.CloneFrom(other);
        SourceFile = other.SourceFile;
        TargetFile = other.TargetFile;
    }

    public bool Equals(AbsFileOperationTaskDM? other)
    {
        if (other is null)
        {
            return false;
        }

        return ReferenceEquals(this, other) ||
               base.Equals(other) && SourceFile == other.SourceFile && TargetFile == other.TargetFile;
    }

    public override string ToString() => $"{base.ToString()} - File {SourceFile} (to {TargetFile})";

    #endregion Methods
}
