/*
 * Abstract base for leaf batch items that carry a Description, stored as the XML field
 * "Description"; items are always deletable leaves and never subfolders. Equality, CloneFrom and
 * ToString each extend the base behaviour with Description.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.MPZDataModels;

public abstract class AbsMPZBatchItemDM : AbsMPZNodeDM
{
    protected AbsMPZBatchItemDM(string fileName) : base(fileName)
    {
    }

    [field: GTXmlField("Description")] public string Description { get; set; } = "";

    public sealed override bool CanBeDeleted => true;

    internal sealed override bool IsLeaf => true;

    internal sealed override bool IsSubFolder => false;

    private bool Equals(AbsMPZBatchItemDM other) =>
        base.Equals(other) &&
        Description.Equals(other.Description);

    public override bool Equals(object? obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return Equals((AbsMPZBatchItemDM) obj);
    }

    public override void CloneFrom(object? instance)
    {
        base.CloneFrom(instance);
        // The instance must be an AbsMPZBatchItemDM, because the cast throws for any other type.
        Description = ((AbsMPZBatchItemDM) instance!).Description;
    }

    /// <summary>
    /// A base string "Item" with Description "run" gives: Item "run".
    /// </summary>
    public override string ToString() => base.ToString() + $" \"{Description}\"";
}
