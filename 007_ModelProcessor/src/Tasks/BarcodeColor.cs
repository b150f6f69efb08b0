/*
 * Named integer color indices with explicit numbers; the numbering has gaps, so the integer value,
 * not declaration order, identifies each entry and must stay fixed.
 */
namespace ModelProcessor.Tasks
{
    public enum BarcodeColor
    {
        Letter = 0,
        Highlight = 1,
        Drawing = 2,
        Background = 3,
        HalfTone = 4,
        EdgeHighlight = 5,
        Dimmed = 6,
        /// <summary>
        /// Jumps from 6 to 8; no member has value 7.
        /// </summary>
        Error = 8,
        Warning = 9,
        SheetMetal = 10,
        Curve = 12,
        /// <summary>
        /// Values 13 through 17 are unused between Curve and this member.
        /// </summary>
        PreselectionHighlight = 18,
        Selected = 19,
        SecondarySelected = 20,
        PreviewGeometry = 21,
        SecondaryPreview = 22,
        Datum = 23,
        Quilt = 24,
        LineWidth = 25,
        /// <summary>
        /// Values 26 and 27 are skipped here.
        /// </summary>
        ShadedEdge = 28,
        FrozenFeature = 29,
        FrozenComponent = 30,
        FailedItems = 31,
        Packaged = 32,
        RecentSearch = 33,
        InterchangeGroupMembers = 34,
        ReplacedComponents = 35,
        FamilyTableInstances = 36,
        FamilyTableGenerics = 37,
        HasProProgram = 38,
        HasProProgramInput = 39,
        DrivenByProProgram = 40,
        ModuleNodes = 41,
        CurrentDesignSolution = 42,
        NoncurrentDesignSolution = 43,
        RepresentativeDesignSolution = 44,
        ConfigurableAssemblyNodes = 45,
        ChildOfModifiedComponent = 46,
        ModelCheckHighlight = 47,
        ModelCheckParentHighlight = 48,
        UpdateControlGroup = 49,
        ContainsMathcadWorksheet = 50,
    }
}
