/*
 * Edit-facing wrapper for a PluginCallTemplateDM that adds the plugin ID variable and function
 * name to the shared MTE properties, with writes routed through SetDmProperty.
 */
using MTE.MTEData;

namespace MTE.PluginCallTemplate;

public sealed partial class PluginCallTemplateVM : AbsMTEDataVM
{
	/// <summary>
	/// Typed reference to the same object handed to the base constructor, so DataModel can return
	/// PluginCallTemplateDM without a cast.
	/// </summary>
	private PluginCallTemplateDM _dataModel;

	public PluginCallTemplateVM(PluginCallTemplateDM dm) : base(dm)
	{
		_dataModel = dm;
	}

	public override PluginCallTemplateDM DataModel => _dataModel;

	public string PluginIdVariable
	{
		get => _dataModel.PluginIdVariable;
		set => SetDmProperty(x => _dataModel.PluginIdVariable = x, PluginIdVariable, value);
	}

	public string PluginFunctionName
	{
		get => _dataModel.PluginFunctionName;
		set => SetDmProperty(x => _dataModel.PluginFunctionName = x, PluginFunctionName, value);
	}
}
