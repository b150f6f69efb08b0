/*
 * Abstract base for report entries read from JSON objects: each subclass fixes its Kind and adds
 * fields, while the JSON constructor fills the shared ones. Every Expect helper fetches one key
 * through AssertKeyTypeOrThrow, which checks the value's JSON kind before converting it and throws
 * InvalidJsonException for a missing key or a wrong kind. The list helpers also accept a bare
 * scalar as a one-element list, and the Maybe helpers return null for an absent key.
 */
using System.Text.Json;

namespace ReportUtil.Reports;

public abstract partial class ReportEntry
{
	/// <summary>
	/// KindExtensions.SqlTypeName throws for any member it doesn't map, so a new member needs a
	/// matching entry there.
	/// </summary>
	public enum Kind
	{
		ParameterReport,

		ModelDataReport,

		CombinedStatesReport,

		DrawingDataReport,

		RelationsReport,
		UniversalReport,

		MaterialsReport,

		DependenciesReport,

		FeaturesReport,

		LayersReport,

		FamilyTableReport,

		ProProgramReport,

		MockReport,

		BomBalloonReport,

		GeometryPropertiesReport,

		DimensionsReport,

		AnnotationsReport,

		DrawingFormatsReport,

		DrawingTablesReport,

		FeaturePositionsReport,
	}

	/// <summary>
	/// Fixed per subclass; KindExtensions derives the SQL table and view names from it.
	/// </summary>
	public abstract Kind ReportKind { get; }

	public string FileName { get; }

	/// <summary>
	/// Private init still lets types nested in ReportEntry, such as MockReportEntry, reassign this
	/// and ModelFile in their own constructors.
	/// </summary>
	public DateTime Timestamp { get; private init; }

	public string ReportDefinition { get; }

	public string ModelFile { get; private init; }

	public string ActionID { get; }

	protected ReportEntry(string fileName, DateTime timestamp,
		string reportDefinition, string modelFile, string actionID)
	{
		FileName = fileName;
		Timestamp = timestamp;
		ReportDefinition = reportDefinition;
		ModelFile = modelFile;
		ActionID = actionID;
	}

	/// <summary>
	/// Reads Output, ReportName, ModelFile, ID and Timestamp; all are required, and a missing or
	/// wrongly typed one aborts construction with InvalidJsonException.
	/// </summary>
	protected ReportEntry(JsonElement fromJson)
	{
		FileName = ExpectStringValue(fromJson, "Output");
		ReportDefinition = ExpectStringValue(fromJson, "ReportName");
		ModelFile = ExpectStringValue(fromJson, "ModelFile");
		ActionID = ExpectStringValue(fromJson, "ID");
		Timestamp = ExpectTimestampValue(fromJson, "Timestamp");
	}

	/// <summary>
	/// The null-forgiving operator rests on the String kind check, since GetString returns null
	/// only for a JSON null.
	/// </summary>
	protected static string ExpectStringValue(JsonElement jsonObject, string jsonKey) => AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.String).GetString()!;

	protected static IList<string> ExpectStringListValue(JsonElement jsonObject, string jsonKey)
	{
		var arrayValue = AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Array, JsonValueKind.String);
		// A bare string such as "a" is treated as the list ["a"].
		if (arrayValue.ValueKind == JsonValueKind.String)
		{
			// convenience override if there is only one element instead of a list
			return [arrayValue.GetString()!];
		}
		// Capacity is the array length; each element must itself be a string, or the whole call
		// throws.
		var ret = new List<string>(arrayValue.GetArrayLength());
		foreach (var e in arrayValue.EnumerateArray())
		{
			if (e.ValueKind != JsonValueKind.String)
			{
				throw new InvalidJsonException(
					$"Expected \"{jsonKey}\" to be a list of {JsonValueKind.String} values, got a {e.ValueKind}");
			}

			ret.Add(e.GetString()!);
		}

		return ret!;
	}

	/// <summary>
	/// Mirrors ExpectStringListValue for numbers: 2.5 alone gives [2.5], and any element that is
	/// not a number throws.
	/// </summary>
	protected static IList<double> ExpectDoubleListValue(JsonElement jsonObject, string jsonKey)
	{
		var arrayValue = AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Array, JsonValueKind.Number);
		if (arrayValue.ValueKind == JsonValueKind.Number)
		{
			// convenience override if there is only one element instead of a list
			return [arrayValue.GetDouble()];
		}
		var ret = new List<double>(arrayValue.GetArrayLength());
		foreach (var e in arrayValue.EnumerateArray())
		{
			if (e.ValueKind != JsonValueKind.Number)
			{
				throw new InvalidJsonException(
					$"Expected \"{jsonKey}\" to be a list of {JsonValueKind.Number} values, got a {e.ValueKind}");
			}

			ret.Add(e.GetDouble());
		}

		return ret;
	}

	/// <summary>
	/// Expects an array of arrays of numbers; unlike the list helpers, a single scalar is rejected
	/// because only Array passes the kind check.
	/// </summary>
	protected static IList<IList<double>> ExpectMatrixValue(JsonElement jsonObject, string jsonKey)
	{
		var arrayValue = AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Array);
		var ret = new List<IList<double>>(arrayValue.GetArrayLength());
		foreach (var line in arrayValue.EnumerateArray())
		{
			if (line.ValueKind != JsonValueKind.Array)
			{
				throw new InvalidJsonException(
					$"Expected \"{jsonKey}\" to be a list of {JsonValueKind.Array} values, got a {line.ValueKind}");
			}

			// Each row's list is appended first, and ret[^1] then fills that last row, so
			// [[1,2],[3]] yields rows of length 2 and 1, and an empty inner array yields an empty
			// row.
			ret.Add(new List<double>(line.GetArrayLength()));
			foreach (var value in line.EnumerateArray())
			{
				if (value.TryGetDouble(out var valueAsDouble))
				{
					ret[^1].Add(valueAsDouble);
				}
				else
				{
					throw new InvalidJsonException(
						$"Expected Matrix to be a list of {JsonValueKind.Number} values, got a {value.ValueKind}");
				}
			}
		}

		return ret;
	}

	protected static IList<bool> ExpectBoolListValue(JsonElement jsonObject, string jsonKey)
	{
		var arrayValue = AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Array, JsonValueKind.True, JsonValueKind.False);
		// Either boolean kind counts as the single-value case and returns a one-element list.
		if (arrayValue.ValueKind == JsonValueKind.True || arrayValue.ValueKind == JsonValueKind.False)
		{
			// convenience override if there is only one element instead of a list
			return [arrayValue.GetBoolean()];
		}
		var ret = new List<bool>(arrayValue.GetArrayLength());
		foreach (var e in arrayValue.EnumerateArray())
		{
			if (e.ValueKind != JsonValueKind.True && e.ValueKind != JsonValueKind.False)
			{
				throw new InvalidJsonException(
					$"Expected \"{jsonKey}\" to be a list of {JsonValueKind.True}/{JsonValueKind.False} values, got a {e.ValueKind}");
			}

			ret.Add(e.GetBoolean());
		}

		return ret;
	}

	protected static IList<uint> ExpectUIntListValue(JsonElement jsonObject, string jsonKey)
	{
		var arrayValue = AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Array, JsonValueKind.Number);
		if (arrayValue.ValueKind == JsonValueKind.Number)
		{
			// convenience override if there is only one element instead of a list
			return [arrayValue.GetUInt32()];
		}
		var ret = new List<uint>(arrayValue.GetArrayLength());
		foreach (var e in arrayValue.EnumerateArray())
		{
			if (e.ValueKind != JsonValueKind.Number)
			{
				throw new InvalidJsonException(
					$"Expected \"{jsonKey}\" to be a list of {JsonValueKind.Number} values, got a {e.ValueKind}");
			}

			// GetUInt32 throws FormatException, not InvalidJsonException, for numbers outside the
			// uint range or with a fraction, such as -1 or 1.5.
			ret.Add(e.GetUInt32())
				;
		}

		return ret;
	}

	protected static bool ExpectBoolValue(JsonElement jsonObject, string jsonKey) => AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.True, JsonValueKind.False).GetBoolean();

	/// <summary>
	/// These integer getters throw FormatException when the number doesn't fit the target type, for
	/// example 3000000000 for int.
	/// </summary>
	protected static int ExpectIntValue(JsonElement jsonObject, string jsonKey) => AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Number).GetInt32();

	protected static uint ExpectUIntValue(JsonElement jsonObject, string jsonKey) => AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Number).GetUInt32();

	protected static long ExpectLongValue(JsonElement jsonObject, string jsonKey) => AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Number).GetInt64();

	protected static double ExpectDoubleValue(JsonElement jsonObject, string jsonKey) => AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Number).GetDouble();

	/// <summary>
	/// The Maybe helpers scan the property names and return null only for an absent key; a present
	/// key goes through the Expect helper, so a JSON null or a wrong type still throws.
	/// </summary>
	protected static int? MaybeExpectIntValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject()
		.Any(v => v.NameEquals(jsonKey))
		? ExpectIntValue(jsonObject, jsonKey)
		: null;

	protected static uint? MaybeExpectUIntValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject()
		.Any(v => v.NameEquals(jsonKey))
		? ExpectUIntValue(jsonObject, jsonKey)
		: null;

	protected static double? MaybeExpectDoubleValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject()
		.Any(v => v.NameEquals(jsonKey))
		? ExpectDoubleValue(jsonObject, jsonKey)
		: null;

	protected static long? MaybeExpectLongValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject()
		.Any(v => v.NameEquals(jsonKey))
		? ExpectLongValue(jsonObject, jsonKey)
		: null;
	
	protected static string? MaybeExpectStringValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject().Any(v => v.NameEquals(jsonKey))
	? ExpectStringValue(jsonObject, jsonKey)
	: null;

	protected static IList<string>? MaybeExpectStringListValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject().Any(v => v.NameEquals(jsonKey))
		? ExpectStringListValue(jsonObject, jsonKey)
		: null;

	protected static IList<double>? MaybeExpectDoubleListValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject().Any(v => v.NameEquals(jsonKey))
		? ExpectDoubleListValue(jsonObject, jsonKey)
		: null;

	protected static IList<IList<double>>? MaybeExpectMatrixValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject().Any(v => v.NameEquals(jsonKey))
		? ExpectMatrixValue(jsonObject, jsonKey)
		: null;

	protected static IList<bool>? MaybeExpectBoolListValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject().Any(v => v.NameEquals(jsonKey))
		? ExpectBoolListValue(jsonObject, jsonKey)
		: null;

	protected static IList<uint>? MaybeExpectUIntListValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject().Any(v => v.NameEquals(jsonKey))
		? ExpectUIntListValue(jsonObject, jsonKey)
		: null;

	protected static bool? MaybeExpectBoolValue(JsonElement jsonObject, string jsonKey) => jsonObject.EnumerateObject().Any(v => v.NameEquals(jsonKey))
		? ExpectBoolValue(jsonObject, jsonKey)
		: null;

	/// <summary>
	/// The number is Unix epoch milliseconds; FromUnixTimeMilliseconds gives a zero offset and
	/// .DateTime drops it, returning an Unspecified-kind value in UTC time, so 1500 is 1.5 s past
	/// the epoch.
	/// </summary>
	protected static DateTime ExpectTimestampValue(JsonElement jsonObject, string jsonKey) => DateTimeOffset.FromUnixTimeMilliseconds(AssertKeyTypeOrThrow(jsonObject, jsonKey, JsonValueKind.Number).GetInt64()).DateTime;

	/// <summary>
	/// Shared lookup for every Expect helper; the params array lists the JSON kinds accepted for
	/// the key.
	/// </summary>
	private static JsonElement AssertKeyTypeOrThrow(JsonElement jsonObject, string jsonKey,
		params JsonValueKind[] kind)
	{
		JsonElement ret;
		try
		{
			// GetProperty throws KeyNotFoundException for a missing key, which is rethrown as
			// InvalidJsonException with the original exception text appended.
			ret = jsonObject.GetProperty(jsonKey);
		}
		catch (KeyNotFoundException e)
		{
			throw new InvalidJsonException($"Could not find expected key \"{jsonKey}\" in JSON Object!\n{e}");
		}

		// Throws when the value's kind matches none of the accepted kinds; the message joins them
		// with '/', such as "True/False".
		if (kind.All(k => k != ret.ValueKind))
		{
			throw new InvalidJsonException($"Expected \"{jsonKey}\" to be a {string.Join("/", kind)} value, got a {ret.ValueKind}");
		}

		return ret;
	}
}
