namespace ReportUtil.Reports;

public static class KindExtensions
{
	/// <summary>
	/// Every Kind needs an entry here; a new enum member without one throws at runtime when a table
	/// or view name is asked for.
	/// </summary>
	public static string SqlTypeName(this ReportEntry.Kind kind) => kind switch
	{
		ReportEntry.Kind.ParameterReport => "parameter_report",
		ReportEntry.Kind.ModelDataReport => "model_data_report",
		ReportEntry.Kind.CombinedStatesReport => "combined_states_report",
		ReportEntry.Kind.DrawingDataReport => "drawing_data_report",
		ReportEntry.Kind.RelationsReport => "relations_report",
		ReportEntry.Kind.UniversalReport => "universal_report",
		ReportEntry.Kind.MaterialsReport => "materials_report",
		ReportEntry.Kind.DependenciesReport => "dependencies_report",
		ReportEntry.Kind.FeaturesReport => "features_report",
		ReportEntry.Kind.LayersReport => "layers_report",
		ReportEntry.Kind.FamilyTableReport => "family_table_report",
		ReportEntry.Kind.ProProgramReport => "pro_program_report",
		ReportEntry.Kind.MockReport => "mock_report",
		ReportEntry.Kind.BomBalloonReport => "bom_balloon_report",
		ReportEntry.Kind.GeometryPropertiesReport => "geometry_properties_report",
		ReportEntry.Kind.DimensionsReport => "dimensions_report",
		ReportEntry.Kind.AnnotationsReport => "annotations_report",
		ReportEntry.Kind.DrawingFormatsReport => "drawing_formats_report",
		ReportEntry.Kind.DrawingTablesReport => "drawing_tables_report",
		ReportEntry.Kind.FeaturePositionsReport => "feature_positions_report",
		

		_ => throw new ArgumentOutOfRangeException(nameof(kind), kind, null),
	};

	/// <summary>
	/// Return the name of the table where entries of this kind are stored
	/// </summary>
	public static string SqlTableName(this ReportEntry.Kind kind) => $"{kind.SqlTypeName()}s";

	/// <summary>
	/// Return the name of the view that can be used to query entries of this kind that have been properly split into their multiple columns
	/// </summary>
	public static string SqlReportEntriesViewName(this ReportEntry.Kind kind) => $"{kind.SqlTypeName()}_entries";
}
