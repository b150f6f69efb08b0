/*
 * Describes one parameter rename: the inherited parameter selection plus a new name and where to
 * search, each tagged with an XML field name. Clone and CloneFrom copy these fields, and Equals
 * compares them.
 */
using System;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RenameParameterTask;

[GTXmlType("ParameterRenameOp")]
public sealed class ParameterRenameOpDM : AbsParameterDM, IEquatable<ParameterRenameOpDM>,
	IDeepCopyable<ParameterRenameOpDM>
{
	[field: GTXmlField("NewName")]
	public string NewName { get; set; } = "".AsSpan().ToString();
	[field: GTXmlField("SearchIn")]
	public EditParameterTask.SearchIn SearchIn { get; set; }

    public bool Equals(ParameterRenameOpDM? other)
    {
	    if (other is null)
		    return false;
	    if (ReferenceEquals(this, other))
		    return true;
	    // string.Equals on NewName is ordinal and case-sensitive, so names that differ only in
	    // case are unequal.
	    return (base.Equals(other)) && (NewName.Equals(other.NewName)) && (SearchIn.Equals(other.SearchIn));
    }

    public override bool Equals(object? obj)
    {
	    if (ReferenceEquals(this, obj))
		    return true;
	    return obj is ParameterRenameOpDM other && this.Equals(other);
    }

    object ICloneable.Clone()
    {
	    // Callers using the non-generic ICloneable get the same new, CloneFrom-filled instance as
	    // the typed Clone.
	    return this.Clone();
    }

    public void CloneFrom(object instance)
    {
	    base.CloneFrom((AbsParameterDM) instance);
	    this.NewName = ((ParameterRenameOpDM) instance).NewName;
	    this.SearchIn = ((ParameterRenameOpDM) instance).SearchIn;
    }

    public ParameterRenameOpDM Clone()
    {
	    var clone = new ParameterRenameOpDM();
	    clone.CloneFrom(this);

	    return clone;
    }
    
    public override string ToString()
    {
	    // With SearchIn X and NewName B, the result is the base text followed by " in X to B".
	    return $"{base.ToString()} in {this.SearchIn} to {this.NewName}";
    }
}
