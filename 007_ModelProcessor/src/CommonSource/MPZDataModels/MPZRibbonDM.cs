/*
 * Holds the settings for one ribbon button and how its command runs. Each value is stored as XML
 * through the GTXmlField attribute on its backing field. Clone builds a fresh instance and lets
 * CloneFrom overwrite every public property, rebuilding the two scope collections from cloned
 * elements so the copy shares no scope entries with its source. Equals checks those same sixteen
 * properties, including both scope lists compared element by element in order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Enums;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZDataModels;

[GTXmlType("RibbonButtonSettings")]
public sealed class MPZRibbonDM : IEquatable<MPZRibbonDM>, IDeepCopyable<MPZRibbonDM>
{
	[field: GTXmlField("AddButton")]
	public bool AddButton { get; set; }
	
	/// <summary>
	/// This field keeps the old XML name ButtonIconSize, while the current enum is stored as
	/// ButtonSize. CloneFrom, Equals and ToString all ignore this field.
	/// </summary>
	[GTXmlField("ButtonIconSize")]
	// ReSharper disable once InconsistentNaming
	[Obsolete("Renamed Enum Values")]
	private string _oldIconSize = "";
	
	[field: GTXmlField("ButtonSize")]
	public IconSize ButtonIconSize { get; set; }
	
	[field: GTXmlField("ButtonCommandLabel")]
	public string ButtonCommandLabel { get; set; } = "";
	
	[field: GTXmlField("ButtonCommandName")]
	public string ButtonCommandName { get; set; } = "";
	
	[field: GTXmlField("IconName")]
	public string IconName { get; set; } = "";
	
	[field: GTXmlField("ButtonCommandDescription")]
	public string ButtonCommandDescription { get; set; } = "";
    
	/// <summary>
	/// The default holds one entry for each of the five MpuExecuteScope values listed, all enabled
	/// except Instance. Clone replaces this list, so these defaults only survive on instances built
	/// directly with new.
	/// </summary>
	[field: GTXmlField("MpuScopes")]
	public ObservableCollection<MpuExecuteScopeTypes> MpuScopes { get; set; } = [
        new MpuExecuteScopeTypes(MpuExecuteScope.Prt){IsEnabled = true},
        new MpuExecuteScopeTypes(MpuExecuteScope.Asm){IsEnabled = true},
        new MpuExecuteScopeTypes(MpuExecuteScope.Drw){IsEnabled = true},
        new MpuExecuteScopeTypes(MpuExecuteScope.Instance){IsEnabled = false},
        new MpuExecuteScopeTypes(MpuExecuteScope.CurrentModel){IsEnabled = true}
    ];

	/// <summary>
	/// The four default page scopes are enabled except LandingPage. As with MpuScopes, their order
	/// matters because Equals compares the lists in sequence.
	/// </summary>
	[field: GTXmlField("CreoPageScopes")]
	public ObservableCollection<CreoRibbonPageScopeTypes> CreoPageScopes { get; set; } = [
        new CreoRibbonPageScopeTypes(CreoRibbonPageScope.Prt){IsEnabled = true},
        new CreoRibbonPageScopeTypes(CreoRibbonPageScope.Asm){IsEnabled = true},
        new CreoRibbonPageScopeTypes(CreoRibbonPageScope.Drw){IsEnabled = true},
        new CreoRibbonPageScopeTypes(CreoRibbonPageScope.LandingPage){IsEnabled = false}
    ];

    [field: GTXmlField("AutoStartExecution")] 
    public bool AutoStartExecution { get; set; } = true;
    [field: GTXmlField("MPUUiVisible")] 
    public bool MPUUiVisible { get; set; }
    [field: GTXmlField("AutoCloseMpuUi")] 
    public bool AutoCloseMpuUi { get; set; }
    [field: GTXmlField("AutoCloseMpuUiIfNoError")]
    public bool AutoCloseMpuUiIfNoError { get; set; }
    [field: GTXmlField("AppendCurrentModelToSelection")] 
    public bool AppendCurrentModelToSelection { get; set; }
    [field: GTXmlField("AppendDrawingsWithSameNameToSelection")] 
    public bool AppendDrawingsWithSameNameToSelection { get; set; }
    [field: GTXmlField("OnlySelectPdmNewlyCreatedModels")] 
    public bool OnlySelectPdmNewlyCreatedModels { get; set; }
    [field: GTXmlField("AppendDependenciesToSelection")] 
    public bool AppendDependenciesToSelection { get; set; }

	
	public void CloneFrom(object instance)
	{
		// This is a direct cast, so an argument that is not an MPZRibbonDM throws
		// InvalidCastException. A null argument passes the cast but fails on the first property
		// read.
		var original = (MPZRibbonDM)instance;
		AutoStartExecution = original.AutoStartExecution;
		MPUUiVisible = original.MPUUiVisible;
		AutoCloseMpuUi = original.AutoCloseMpuUi;
		AutoCloseMpuUiIfNoError = original.AutoCloseMpuUiIfNoError;
		AppendCurrentModelToSelection = original.AppendCurrentModelToSelection;
		AppendDrawingsWithSameNameToSelection = original.AppendDrawingsWithSameNameToSelection;
		OnlySelectPdmNewlyCreatedModels = original.OnlySelectPdmNewlyCreatedModels;
		AppendDependenciesToSelection = original.AppendDependenciesToSelection;
		
		AddButton = original.AddButton;
		ButtonIconSize = original.ButtonIconSize;
		ButtonCommandLabel = original.ButtonCommandLabel;
		ButtonCommandName = original.ButtonCommandName;
		IconName = original.IconName;
		ButtonCommandDescription = original.ButtonCommandDescription;
		// The strings, bools and enum above can be shared as they are. Scope entries are objects
		// with a settable IsEnabled, so each one is cloned into a new collection that replaces the
		// one the target held.
		MpuScopes = [..original.MpuScopes.Select((x) => x.Clone())];
		CreoPageScopes = [..original.CreoPageScopes.Select((x) => x.Clone())];
	}

	public MPZRibbonDM Clone()
	{
		var deepCopy = new MPZRibbonDM();
		// CloneFrom overwrites every public property, including both collections, so no
		// constructor default is left on the copy.
		deepCopy.CloneFrom(this);
		return deepCopy;
	}
	
	public bool Equals(MPZRibbonDM? other)
    {
	    if (other is null)
		    return false;

	    if (ReferenceEquals(this, other))
		    return true;
			
	    // The scalar properties are checked first, then the scope lists via SequenceEqual.
	    // SequenceEqual needs equal counts and each pair equal by the element type's Equals,
	    // position by position. For example, the same five MPU scopes listed in another order
	    // compare unequal.
	    return ( AddButton.Equals( other.AddButton)
	             && AutoStartExecution.Equals(other.AutoStartExecution)
	             && MPUUiVisible.Equals(other.MPUUiVisible)
	             && AutoCloseMpuUi.Equals(other.AutoCloseMpuUi)
	             && AutoCloseMpuUiIfNoError.Equals(other.AutoCloseMpuUiIfNoError)
	             && AppendCurrentModelToSelection.Equals(other.AppendCurrentModelToSelection)
	             && AppendDrawingsWithSameNameToSelection.Equals(other.AppendDrawingsWithSameNameToSelection)
	             && OnlySelectPdmNewlyCreatedModels.Equals(other.OnlySelectPdmNewlyCreatedModels)
	             && AppendDependenciesToSelection.Equals(other.AppendDependenciesToSelection)
	             && ButtonCommandLabel.Equals(other.ButtonCommandLabel)
	             && ButtonIconSize.Equals(other.ButtonIconSize)
	             && ButtonCommandName.Equals( other.ButtonCommandName )
	             && IconName.Equals( other.IconName )
	             && ButtonCommandDescription.Equals( other.ButtonCommandDescription )
	             && MpuScopes.SequenceEqual(other.MpuScopes)
	             && CreoPageScopes.SequenceEqual(other.CreoPageScopes)
	            );
    }
	
	public override bool Equals(object? obj)
    {
	    if (obj is null) return false;
	    if (ReferenceEquals(this, obj)) return true;
	    // The class is sealed, so this exact-type check only rejects objects of other types before
	    // the cast to the typed overload.
	    if (obj.GetType() != this.GetType()) return false;
 
	    return Equals((MPZRibbonDM)obj);
    }

    public override string ToString()
    {
        // String.Join formats each scope entry with its own ToString and separates the entries
        // with commas.
        return $"MPX ribbonfile enabled {AddButton} for {ButtonCommandLabel}, " +
			$"command name {ButtonCommandName}, and icon size {ButtonIconSize} with icon name {IconName}, " +
			$"tooltip {ButtonCommandDescription}, " +
            $"AutoStartExecution: {AutoStartExecution}, " +
            $"MPUUiVisible: {MPUUiVisible}, " +
            $"AutoCloseMpuUi: {AutoCloseMpuUi}, " +
            $"AutoCloseMpuUiIfNoError: {AutoCloseMpuUiIfNoError}, " +
            $"AppendCurrentModelToSelection: {AppendCurrentModelToSelection}, " +
            $"AppendDrawingsWithSameNameToSelection: {AppendDrawingsWithSameNameToSelection}, " +
            $"OnlySelectPdmNewlyCreatedModels: {OnlySelectPdmNewlyCreatedModels}, " +
            $"AppendDependenciesToSelection: {AppendDependenciesToSelection}, " +
			$"ButtonCommandLabel: {ButtonCommandLabel}, " +
			$"MPU ExecuteScope {String.Join(',', MpuScopes)} and CreoRibbonPageScope {String.Join(',', CreoPageScopes)} ";
    }

    /// <summary>
    /// This explicit interface member lets the object-returning clone forward to the typed deep
    /// copy.
    /// </summary>
    object ICloneable.Clone()
    {
	    return Clone();
    }
}
