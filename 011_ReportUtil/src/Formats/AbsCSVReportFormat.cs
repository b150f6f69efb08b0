/*
 * Holds the CSV output settings that report formats share: line break, separator, file encoding, a
 * blank line between models and decimal-comma replacement. With the parameterless constructor the
 * settings keep their property defaults; otherwise they are read from a parsed command line
 * through the static options. The Flatten helpers join list or matrix values into one multi-line
 * cell text with LineBreak, and the SanitizeCsvValue overloads turn bools and strings into CSV
 * text.
 */
using System.CommandLine;
using System.Globalization;
using System.Linq;
using System.Text;
using ReportUtil.Reports;

namespace ReportUtil.Formats;

public abstract class AbsCSVReportFormat : AbsReportFormat
{
	/// <summary>
	/// Pairs a column's display Title with its ID; both must be set when the value is built.
	/// </summary>
	public readonly record struct Header
	{
		public required string Title { get; init; }
		public required string ID { get; init; }
	}

	protected static readonly Option<string> LineBreakOption = new Option<string>("--line-break")
	{
		Description =
			"Specify the line break used in the CSV file, should be either \"Windows\"/\"CRLF\" (\\r\\n) or \"Linux\"/\"LF\" (\\n). Defaults to Windows.",
		DefaultValueFactory = _ => "Windows",
	};

	protected static readonly Option<string> SeparatorOption = new Option<string>("--separator")
	{
		Description =
			"Specify the separator for the CSV file. Can be one of \"Comma\"/\",\" or \"Semicolon\"/\";\". Defaults to Comma.",
		DefaultValueFactory = _ => "Comma",
	};

	protected static readonly Option<string> EncodingOption =
		new Option<string>("--encoding")
		{
			Description =
				"Specify the file encoding for the CSV file. Can be one of \"UTF-8\"/\"UTF8\", \"ISO88591\"/\"ISO-8859-1\" or \"Unicode\"/\"UTF-16\"/\"UTF16\". Defaults to UTF-8.",
			DefaultValueFactory = _ => "UTF-8",
		};

	protected static readonly Option<bool> SeparateModelsOption =
		new Option<bool>("--separate-models")
		{
			Description = "If given, separate each model in the CSV file by an empty line.",
		};

	protected static readonly Option<bool> ReplaceDotOption = new Option<bool>(
			"--replace-decimal-dot")
		{ Description = "If given, replace all found decimal dots by commas." };

	public string LineBreak { get; set; } = "\r\n";
	public string Separator { get; set; } = ",";

	public Encoding FileEncoding { get; set; } = Encoding.UTF8;

	protected AbsCSVReportFormat()
	{
	}

	protected AbsCSVReportFormat(ParseResult context)
	{
		// Matching ignores case via ToUpperInvariant, so "lf" yields "\n"; "LFCR" is accepted too
		// and gives "\n\r". Any other text throws ArgumentOutOfRangeException with the option name
		// and the raw value.
		LineBreak = context.GetValue(LineBreakOption).ToUpperInvariant() switch
		{
			"WINDOWS" => "\r\n",
			"CRLF" => "\r\n",
			"LINUX" => "\n",
			"LF" => "\n",
			"LFCR" => "\n\r",
			var other => throw new ArgumentOutOfRangeException(LineBreakOption.Name,
				context.GetValue(LineBreakOption))
		};
		Separator = context.GetValue(SeparatorOption).ToUpperInvariant() switch
		{
			"COMMA" => ",",
			"," => ",",
			"SEMICOLON" => ";",
			";" => ";",
			var other => throw new ArgumentOutOfRangeException(SeparatorOption.Name, context.GetValue(SeparatorOption))
		};
		// Unknown names don't throw directly here: the raw text goes to Encoding.GetEncoding, so
		// any name it knows, such as "us-ascii", works, and it throws for the rest.
		FileEncoding = context.GetValue(EncodingOption).ToUpperInvariant() switch
		{
			"UTF8" => Encoding.UTF8,
			"UTF-8" => Encoding.UTF8,
			"ISO88591" => Encoding.GetEncoding("ISO-8859-1"),
			"ISO8859_1" => Encoding.GetEncoding("ISO-8859-1"),
			"ISO-8859-1" => Encoding.GetEncoding("ISO-8859-1"),
			"ISO 8859-1" => Encoding.GetEncoding("ISO-8859-1"),
			"UNICODE" => Encoding.Unicode,
			"UTF16" => Encoding.Unicode,
			"UTF-16" => Encoding.Unicode,
			_ => Encoding.GetEncoding(context.GetValue(EncodingOption)),
		};
		SeparateModelsByEmptyLine = context.GetValue(SeparateModelsOption);
		ReplaceDecimalDotByComma = context.GetValue(ReplaceDotOption);
	}

	public bool SeparateModelsByEmptyLine { get; set; }

	public bool ReplaceDecimalDotByComma { get; set; }

	protected string FlattenStringList(IList<string>? l)
	{
		if (l is null || l.Count == 0)
		{
			return "";
		}

		return string.Join(LineBreak, l);
	}

	/// <summary>
	/// Rows are joined by LineBreak and values within a row by ", " whatever Separator is, each in
	/// the invariant culture; [[1.5, 2], [3]] with LF gives "1.5, 2\n3".
	/// </summary>
	protected string FlattenMatrix(IList<IList<double>>? m)
	{
		if (m is null || m.Count == 0)
		{
			return "";
		}

		return string.Join(LineBreak,
			m.Select(line => string.Join(", ", line.Select(d => d.ToString(CultureInfo.InvariantCulture)))));
	}

	/// <summary>
	/// Interpolation writes "True"/"False", capitalised, unlike SanitizeCsvValue.
	/// </summary>
	protected string FlattenBoolList(IList<bool>? l)
	{
		if (l is null || l.Count == 0)
		{
			return "";
		}

		return string.Join(LineBreak, l.Select((b) => $"{b}"));
	}
	protected string FlattenUIntList(IList<uint>? l)
	{
		if (l is null || l.Count == 0)
		{
			return "";
		}

		return string.Join(LineBreak, l.Select((b) => $"{b}"));
	}

	/// <summary>
	/// Drops one pair of enclosing double quotes only when both ends have one: "\"a\"" becomes "a",
	/// but a lone "\"" is kept because the length check needs two characters.
	/// </summary>
	protected static string StripQuotes(string quoted)
	{
		if (quoted.Length >= 2 && quoted.StartsWith('"') && quoted.EndsWith('"'))
		{
			quoted = quoted[1..^1];
		}

		return quoted;
	}

	/// <summary>
	/// Null is written as "false", the same as an explicit false.
	/// </summary>
	protected static string SanitizeCsvValue(bool? value) => value switch
	{
		true => "true",
		_ => "false",
	};

	protected static string SanitizeCsvValue(bool value) => value ? "true" : "false";

	protected string SanitizeCsvValue(string value)
	{
		// Only text that double.TryParse accepts has every '.' turned into ','; "3.5" becomes
		// "3,5" while "v1.2" stays as is.
		if (ReplaceDecimalDotByComma && double.TryParse(value, out _))
		{
			value = value.Replace(".", ",", StringComparison.Ordinal);
		}

		// Embedded quotes are doubled, so a"b becomes a""b; the result is not wrapped in quotes
		// here.
		value = value.Replace("\"", "\"\"", StringComparison.Ordinal);
		return value;
	}

	/// <summary>
	/// Both exception types derive from IOException, so a catch for IOException also handles them.
	/// </summary>
	public class InvalidCsvheaderException : IOException
	{
		public InvalidCsvheaderException(string message, Exception? innerException) : base(message, innerException)
		{
		}

		public InvalidCsvheaderException() : this("", null)
		{
		}

		public InvalidCsvheaderException(string message) : this(message, null)
		{
		}
	}

	public class InvalidCsvFileException : IOException
	{
		public InvalidCsvFileException(string message, Exception? innerException) : base(message, innerException)
		{
		}

		public InvalidCsvFileException() : this("", null)
		{
		}

		public InvalidCsvFileException(string message) : this(message, null)
		{
		}
	}
}
