/*
 * Writes a small attributed object graph to XML with CyraRel, reads it back with
 * GTXmlDeserializer, and checks both the values and the exceptions that reading raises on bad
 * input.
 */
using System.Reflection;
using System.Text;
using System.Xml;
using CyraRel;
using CyraRel.Attributes;
using CyraRel.Exceptions;

namespace CyraRel.Tests;

[GTXmlType("TestShape")]
public enum Shape {
	[GTXmlEnumValue("Round")] Round,
	[GTXmlEnumValue("Square")] Square,
}

[GTXmlType("TestPart")]
public class Part {
	[field: GTXmlField("Name")] public string Name { get; set; } = "";
	[field: GTXmlField("Count")] public int Count { get; set; }
}

[GTXmlType("TestProject")]
public class Project {
	[field: GTXmlField("Title")] public string Title { get; set; } = "";
	[field: GTXmlField("Shape")] public Shape Shape { get; set; }
	[field: GTXmlField("Created")] public DateTime Created { get; set; }
	[field: GTXmlField("Tags")] public List<string> Tags { get; set; } = new();
	[field: GTXmlField("Limits")] public Dictionary<string, int> Limits { get; set; } = new();
	[field: GTXmlField("Main")] public Part? Main { get; set; }
}

public class RoundTripTests {
	private static readonly Assembly Asm = typeof(Project).Assembly;

	/// <summary>
	/// The stream's bytes are taken only after the using block has disposed the writer, and they
	/// are decoded as UTF-8, the encoding Read uses to turn them back into bytes.
	/// </summary>
	private static string Write<T>(T obj) {
		var stream = new MemoryStream();
		using (var writer = XmlHelper.CreateXmlWriter(stream))
			new CyraRel<T>().LoadAssembly(Asm).WriteObject(writer, obj);
		return Encoding.UTF8.GetString(stream.ToArray());
	}

	private static T Read<T>(string xml) {
		using var reader = XmlHelper.CreateXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
		return new GTXmlDeserializer<T>().LoadAssembly(Asm).ReadObject(reader);
	}

	[Fact]
	public void ProjectGraphSurvivesAWriteAndARead() {
		var project = new Project {
			Title = "Bracket",
			Shape = Shape.Square,
			Created = new DateTime(2024, 5, 17, 13, 45, 10, DateTimeKind.Utc),
			Tags = { "steel", "m8" },
			Limits = { ["min"] = 2, ["max"] = 9 },
			Main = new Part { Name = "base.prt", Count = 3 },
		};

		var copy = Read<Project>(Write(project));

		Assert.Equal("Bracket", copy.Title);
		Assert.Equal(Shape.Square, copy.Shape);
		// The read value is converted to UTC before comparing, so the check holds whatever
		// DateTimeKind the read gives back.
		Assert.Equal(project.Created, copy.Created.ToUniversalTime());
		Assert.Equal(new[] { "steel", "m8" }, copy.Tags);
		Assert.Equal(9, copy.Limits["max"]);
		Assert.Equal(2, copy.Limits["min"]);
		Assert.Equal("base.prt", copy.Main!.Name);
		Assert.Equal(3, copy.Main.Count);
	}

	[Fact]
	public void ReadingRejectsUnknownTypesFieldsAndBrokenXml() {
		string xml = Write(new Part { Name = "a", Count = 1 });

		// The written XML names the type by its GTXmlType id, TestPart, so replacing that text
		// leaves an id that no loaded type has.
		var unknownType = Assert.Throws<XmlTypeNotFoundException>(() => Read<Part>(xml.Replace("TestPart", "NoSuchPart")));
		Assert.Contains("NoSuchPart", unknownType.Message);

		// Replace changes every occurrence of Count, here the field id, so the reader meets a
		// field that Part does not declare.
		Assert.Throws<InvalidXmlFieldIdException>(() => Read<Part>(xml.Replace("Count", "Amount")));

		// Cutting the last six characters breaks the closing markup, so the XML reader itself
		// fails; ThrowsAny also accepts subclasses of XmlException.
		Assert.ThrowsAny<XmlException>(() => Read<Part>(xml.Substring(0, xml.Length - 6)));
	}
}
