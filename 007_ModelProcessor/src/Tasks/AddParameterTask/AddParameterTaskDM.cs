/*
 * Holds the settings of a task that adds a list of parameters to a model: three option flags, the
 * parameters themselves and a model-kind scope, each mapped to an XML field by its attribute.
 * Clone builds a blank instance and fills it through CloneFrom, which copies the flags,
 * deep-copies each parameter and then hands over to the base class. Equals combines the base
 * comparison with the flags and an ordered comparison of the parameter lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.AddParameterTask;

[GTXmlType("AddParameterAction")]
[Categorized(Category.Parameter)]
[TaskColorAttribute(TaskColor.Adding)]
[TaskViewModel(typeof(AddParameterTaskVM))]
[TitleKey("Tasks_AddParameterTask_Title")]
[DescriptionKey("Tasks_AddParameterTask_Description")]
[HelpKeyAttribute("mp_Task_AddParam")]
[TaskScope([Scope.Body])]
[Since(2023, 1, 17)]
public sealed class AddParameterTaskDM:
	AbsTaskDM, IDeepCopyable<AddParameterTaskDM>, ICloneable, IEquatable<AddParameterTaskDM>
{
	/// <summary>
	/// Флаг необходимости перезаписать параметры,
	/// если они уже имеются в модели.
	/// </summary>
	[field: GTXmlField("ReplaceDescription")]
	public bool ReplaceDescription {
		get; set;
	}

	/// <summary>
	/// Флаг необходимости установить выбранный признак параметрам,
	/// если они являются известными компонентам семейства.
	/// </summary>
	[field: GTXmlField("ReplaceDesignated")]
	public bool ReplaceDesignated {
		get; set;
	}
	
	[field: GTXmlField("AddToFamilyTable")]
	public bool AddToFamilyTable {
		get; set;
	}
	
    #region ICloneable members
    
    #region Members

    /// <summary>
    /// Список параметров для добавления в модель.
    /// </summary>
    [field: GTXmlField("Parameters")]
    public ObservableCollection<ParameterDM> Parameters {
		// Starts as an empty collection, so a new task holds no parameters rather than null;
		// CloneFrom replaces this collection object instead of refilling it.
		get;
		set;
	} = new ObservableCollection<ParameterDM>();
	/// <summary>
	/// Конфигурация области выполнения для CREO.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope {
		// A new task starts with one CreoModelTypes entry for each kind returned by
		// AllCreoModelKinds; CloneFrom in this class does not assign this collection.
		get;
		set;
	} = new ObservableCollection<CreoModelTypes>(
			CreoModelKindExtensions.AllCreoModelKinds().Select(kind => new CreoModelTypes(kind)));
	
	#endregion
	object ICloneable.Clone() {
		return Clone();
	}

	public override AddParameterTaskDM Clone() {
		AddParameterTaskDM result = new AddParameterTaskDM();
		result.CloneFrom(this);
		return result;
	}

	public override void CloneFrom(object instance) {
		// The cast throws InvalidCastException when instance is another type.
		AddParameterTaskDM value = (AddParameterTaskDM)instance;
		ReplaceDesignated = value.ReplaceDesignated;
		AddToFamilyTable = value.AddToFamilyTable;
		// A new collection of cloned items, so later edits to the copy's list or its parameters
		// leave the source unchanged.
		Parameters = new (value.Parameters.Select(p => p.Clone()));
		ReplaceDescription = value.ReplaceDescription;
        base.CloneFrom(instance);
    }
	
    #endregion

    #region System.Object overrides
    public bool Equals(AddParameterTaskDM other)
	{
		if (other == null)
		{
			return false;
		}

		if (this == other)
		{
			return true;
		}

		// Each step ANDs into result, so every comparison still runs and the answer is true only
		// if all of them are.
		var result = base.Equals(other);
		result = base.Equals(other) && result;
		result = Equals(ReplaceDescription, other.ReplaceDescription) && result;
		result = Equals(ReplaceDesignated, other.ReplaceDesignated) && result;		
		result = Equals(AddToFamilyTable, other.AddToFamilyTable) && result;
		// SequenceEqual compares item by item in order using ParameterDM.Equals, so lists holding
		// A,B and B,A are unequal.
		result = Parameters.SequenceEqual(other.Parameters) && result;
		return result;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}

		if (ReferenceEquals(this, obj))
		{
			return true;
		}

		// Requires the exact runtime type before casting, so a non-task object returns false
		// instead of throwing.
		if (obj.GetType() != GetType())
		{
			return false;
		}

		return Equals((AddParameterTaskDM)obj);
	}
	
	public override string ToString()
	{
		// Flags print in the order AddToFamilyTable, ReplaceDescription, ReplaceDesignated, then
		// parameters joined by commas via their ToString, e.g. " - AddParameterTaskDM (True False
		// False p1,p2)" after the base text.
		return $"{base.ToString()} - {nameof(AddParameterTaskDM)} " +
			$"({AddToFamilyTable} {ReplaceDescription} {ReplaceDesignated} {string.Join(",", Parameters)})";
	}
	
	#endregion
}
