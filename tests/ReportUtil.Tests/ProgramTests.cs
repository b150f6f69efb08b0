/*
 * Runs ReportUtil's Main through reflection on JSON input written to a per-test temp folder, then
 * reads the CSV files or SQLite database it produced. Input writes four entries, a parameter
 * report and a materials report for each of two models. The caller chooses each model's output
 * path, so the same helper makes one shared report or one report per model. The tests cover the
 * CSV and CSVList layouts, appending with -a, the SQLite tables, several outputs, other report
 * kinds, and exit codes -1 and -2.
 */
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace ReportUtil.Tests;

/// <summary>
/// Runs ReportUtil's own Main as the program is started: ReportUtil -i in.json [options] FORMAT.
/// </summary>
public class ProgramTests : IDisposable
{
	private readonly string _dir = Directory.CreateTempSubdirectory("reportutil").FullName;

	public void Dispose() => Directory.Delete(_dir, true);

	private static Task<int> Run(params string[] args) =>
		(Task<int>)typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [args])!;

	/// <summary>
	/// Two models, each with a parameter and a materials entry, all for the given output files
	/// (one per model).
	/// </summary>
	private string Input(string bracketOut, string housingOut, string kind = "ParameterReport")
	{
		// Entry fills the fields every entry shares, and rest carries Kind plus that kind's own
		// fields, spliced in as raw JSON.
		string Entry(string output, string model, string rest) =>
			$$"""{"Output": "{{Path.Combine(_dir, output)}}", "ReportName": "R", "ModelFile": "{{model}}", "ID": "t1", "Timestamp": 1700000000000, {{rest}}}""";
		var json = "[" + string.Join(",",
			Entry(bracketOut, "bracket.prt.1", $$"""  "Kind": "{{kind}}", "ParamTitle": "MASS", "ParamValue": "2.5", "ParamUnit": "kg" """),
			Entry(housingOut, "housing.asm.3", """ "Kind": "ParameterReport", "ParamTitle": "MASS", "ParamValue": "7.25", "ParamUnit": "kg" """),
			Entry(bracketOut, "bracket.prt.1", """ "Kind": "MaterialsReport", "AllMaterials": ["STEEL", "ALU"], "CurrentMaterial": "STEEL" """),
			Entry(housingOut, "housing.asm.3", """ "Kind": "MaterialsReport", "AllMaterials": ["PLASTIC"], "CurrentMaterial": "PLASTIC" """)) + "]";
		var path = Path.Combine(_dir, "in.json");
		File.WriteAllText(path, json);
		return path;
	}

	/// <summary>
	/// Splitting on \n matches the LF line break that the CSV tests request.
	/// </summary>
	private string[] Lines(string file) => File.ReadAllText(Path.Combine(_dir, file)).Split("\n");

	[Fact]
	public async Task CsvWritesOneRowPerModelWithAColumnPerValue()
	{
		Assert.Equal(0, await Run("-i", Input("r.csv", "r.csv"), "-n", "CSV", "--line-break", "LF", "--separator", ";"));

		// Housing comes before bracket in the rows, and with --separator ; fields are split by
		// semicolons. The bracket materials cell holds STEEL and ALU split by a line break, so its
		// row spans two elements after the split.
		Assert.Equal(
			[
				"\uFEFF\"File name\";\"All Materials\";\"Current material\";\"MASS Value\";\"MASS Unit\"",
				"\"housing.asm.3\";\"PLASTIC\";\"PLASTIC\";\"7.25\";\"kg\"",
				"\"bracket.prt.1\";\"STEEL", "ALU\";\"STEEL\";\"2.5\";\"kg\"",
			],
			Lines("r.csv"));
	}

	[Fact]
	public async Task CsvAppendsTheNewRowsToTheReportOfAnEarlierRun()
	{
		var input = Path.Combine(_dir, "in.json");
		File.WriteAllText(input, $$"""
			[{"Kind": "ParameterReport", "Output": "{{Path.Combine(_dir, "r.csv")}}", "ReportName": "R", "ModelFile": "bracket.prt.1",
			  "ID": "t1", "Timestamp": 1700000000000, "ParamTitle": "MASS", "ParamValue": "2.5", "ParamUnit": "kg"}]
			""");
		string[] args = ["-i", input, "-a", "-n", "CSV", "--line-break", "LF", "--separator", ";"];

		Assert.Equal(0, await Run(args));
		// The second run with -a adds its row under the existing header rather than writing a new
		// header.
		Assert.Equal(0, await Run(args));

		Assert.Equal(
			[
				"\uFEFF\"File name\";\"MASS Value\";\"MASS Unit\"",
				"\"bracket.prt.1\";\"2.5\";\"kg\"",
				"\"bracket.prt.1\";\"2.5\";\"kg\"",
			],
			Lines("r.csv"));
	}

	[Fact]
	public async Task CsvListWritesListItemsAndParametersInRowsOfTheirOwn()
	{
		Assert.Equal(0, await Run("-i", Input("r.csv", "r.csv"), "-n", "CSVList", "--line-break", "LF"));

		// CSVList gives each current material, each listed material and each parameter a row of
		// its own, leaving the other columns empty. The material rows come first and the parameter
		// rows follow.
		Assert.Equal(
			[
				"\uFEFF\"File name\",\"Parameter\",\"Current material\",\"All Materials\",\"Value\",\"Unit\"",
				"\"housing.asm.3\",\"\",\"PLASTIC\",\"\",\"\",\"\"",
				"\"housing.asm.3\",\"\",\"\",\"PLASTIC\",\"\",\"\"",
				"\"bracket.prt.1\",\"\",\"STEEL\",\"\",\"\",\"\"",
				"\"bracket.prt.1\",\"\",\"\",\"STEEL\",\"\",\"\"",
				"\"bracket.prt.1\",\"\",\"\",\"ALU\",\"\",\"\"",
				"\"housing.asm.3\",\"MASS\",\"\",\"\",\"7.25\",\"kg\"",
				"\"bracket.prt.1\",\"MASS\",\"\",\"\",\"2.5\",\"kg\"",
			],
			Lines("r.csv"));
	}

	[Fact]
	public async Task SqliteStoresParametersAndMaterialsPerModelInOneFinishedRun()
	{
		Assert.Equal(0, await Run("-i", Input("r.db", "r.db"), "SQLite"));

		using var db = new SqliteConnection($"Data Source={Path.Combine(_dir, "r.db")}");
		db.Open();
		List<string> Query(string sql)
		{
			using var command = db.CreateCommand();
			command.CommandText = sql;
			using var reader = command.ExecuteReader();
			var rows = new List<string>();
			while (reader.Read())
			{
				rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
			}
			return rows;
		}
		// A single run row records the status finished and the user who ran the tool.
		Assert.Equal(["finished|" + Environment.UserName], Query("SELECT status, executed_by FROM report_runs"));
		// modelname is the model file name up to its first dot, so bracket.prt.1 becomes bracket.
		Assert.Equal(["bracket|MASS|2.5|kg", "housing|MASS|7.25|kg"],
			Query("SELECT modelname, parameter_name, parameter_value, parameter_unit FROM parameter_report_entries e JOIN models m ON m.id = e.model_id ORDER BY modelname"));
		// A materials entry gives one row per listed material, each carrying the current material.
		Assert.Equal(["bracket|ALU|STEEL", "bracket|STEEL|STEEL", "housing|PLASTIC|PLASTIC"],
			Query("SELECT modelname, material, current_material FROM materials_report_entries e JOIN models m ON m.id = e.model_id ORDER BY modelname, material"));
	}

	[Fact]
	public async Task EntriesNamingTwoOutputFilesGiveTwoReports()
	{
		Assert.Equal(0, await Run("-i", Input("{bracket}.csv", "housing.csv"), "CSV", "--line-break", "LF"));

		// The second line of the bracket report ends inside its materials cell, because STEEL and
		// ALU are split by a line break.
		Assert.Equal("\"STEEL", Lines("{bracket}.csv")[1]);
		Assert.Equal("\"PLASTIC\",\"PLASTIC\",\"7.25\",\"kg\"", Lines("housing.csv")[1]);
	}

	[Fact]
	public async Task CsvTakesAnnotationsDrawingFormatsDrawingTablesAndFeaturePositionsEntries()
	{
		string Entry(string rest) =>
			$$"""{"Output": "{{Path.Combine(_dir, "r.csv")}}", "ReportName": "R", "ModelFile": "bracket.drw.1", "ID": "t1", "Timestamp": 1700000000000, {{rest}}}""";
		var input = Path.Combine(_dir, "in.json");
		File.WriteAllText(input, "[" + string.Join(",",
			Entry(""" "Kind": "AnnotationsReport", "AnnotationValue": "SEE NOTE 3" """),
			Entry(""" "Kind": "DrawingFormatsReport", "Format": "a3_format" """),
			Entry(""" "Kind": "DrawingTablesReport", "TableCellContent": "BOLT M8" """),
			Entry(""" "Kind": "FeaturePositionsReport", "FeatureName": "HOLE_1" """)) + "]");

		Assert.Equal(0, await Run("-i", input, "CSV", "--line-break", "LF"));

		// Each of the four kinds adds one column, in the reverse order of the entries, and all
		// entries of the one model share a single row.
		Assert.Equal(
			[
				"\uFEFF\"Feature Name\",\"Table Cell Content\",\"Drawing Format\",\"Annotation Value\"",
				"\"HOLE_1\",\"BOLT M8\",\"a3_format\",\"SEE NOTE 3\"",
			],
			Lines("r.csv"));
	}

	[Fact]
	public async Task AMissingInputFileExitsMinusOneAndAnUnknownKindMinusTwo()
	{
		// A missing input file gives -1, an entry with an unknown Kind gives -2, and neither case
		// writes a report file.
		Assert.Equal(-1, await Run("-i", Path.Combine(_dir, "missing.json"), "CSV"));
		Assert.Equal(-2, await Run("-i", Input("r.csv", "r.csv", kind: "NoSuchReport"), "CSV"));
		Assert.False(File.Exists(Path.Combine(_dir, "r.csv")));
	}
}
