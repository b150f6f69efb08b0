/*
 * Presents an expression filter's operator, epsilon and expression settings to its view, reading
 * each from the wrapped ExpressionFilterDM. Each setter passes SetDmProperty an assignment lambda,
 * the current value and the new value instead of writing the model directly.
 */
using ModelProcessor.CommonSource;

namespace ModelProcessor.Filters.ExpressionFilter;

[FilterSettingsView(typeof(ExpressionFilterView))]
public sealed class ExpressionFilterVM : AbsFilterWithNameVM
{
	private ExpressionFilterDM _dataModel;

	public ExpressionFilterVM(ExpressionFilterDM dataModel) : base(dataModel)
	{
		_dataModel = dataModel;
	}

	public override ExpressionFilterDM DataModel => _dataModel;

	public Operator Operator
	{
		get => DataModel.Operator;
		set => this.SetDmProperty(val => DataModel.Operator = val, DataModel.Operator, value);
	}

	public string Epsilon
	{
		get => DataModel.Epsilon;
		set => this.SetDmProperty(val => DataModel.Epsilon = val, DataModel.Epsilon, value);
	}

	public string Expression
	{
		get => DataModel.Expression;
		set => this.SetDmProperty(val => DataModel.Expression = val, DataModel.Expression, value);
	}
}
