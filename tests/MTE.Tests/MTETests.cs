/*
 * Tests that MTEStore parses multi-document YAML into feature templates and plugin call templates.
 * Parse errors are collected with file, line and column. A template survives an XML round trip
 * through CyraRel, and property changes feed an UndoRedoContainer. The shared Template text holds
 * two YAML documents split by ---. The first is a feature template with metadata, input fields and
 * generator steps; the second is a plugin call template built around functionCall. TemplateHolder
 * wraps a template and a RegexValue with GTXml attributes so the serializer can write and read
 * them.
 */
using System.Reflection;
using System.Text;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.UndoRedo;
using MTE.FeatureTemplate;
using MTE.MTEData;
using MTE.PluginCallTemplate;
using YamlDotNet.RepresentationModel;

namespace MTE.Tests;

/// <summary>
/// Holds a template and a pattern the way a task of the program does.
/// </summary>
[GTXmlType("TestTemplateHolder")]
public class TemplateHolder {
	/// <summary>
	/// The attributes target each property's backing field and give the XML names Template and
	/// Filter.
	/// </summary>
	[field: GTXmlField("Template")] public FeatureTemplateDM? Template { get; set; }
	[field: GTXmlField("Filter")] public RegexValue? Filter { get; set; }
}

public class MTETests {
	/// <summary>
	/// A title or description given as a map holds one text per language, while a plain string
	/// gives a single text. The steps use each form the parser knows here: create with a tree of
	/// typed elements, rename, move, and if with nested steps.
	/// </summary>
	private const string Template = """
		metadata:
		  title: {en: Hole pattern, de: Lochmuster}
		  description: Drills a row of holes
		  programName: Creo
		  programVersion: "10"
		  tool: Part
		inputs:
		  fields:
		    - {type: string, name: prefix, caption: Prefix, default: H}
		    - type: filePath
		      name: table
		      fileExtension: {extension: csv, description: {en: Tables, de: Tabellen}}
		    - {type: folderPath, name: out}
		    - {type: label, caption: Options}
		    - type: group
		      caption: Details
		      fields:
		        - {type: string, name: count}
		    - type: checkGroup
		      name: deep
		      default: true
		      fields:
		        - {type: string, name: depth}
		generator:
		  steps:
		    - create: HOLE
		      name: H1
		      createOpts: [thru]
		      skipIfExist: true
		      tree:
		        - {element: 1, type: int, value: 3}
		        - {element: 2, type: double, value: 2.5}
		        - {element: 3, type: reference, value: A_1, surface: 2}
		        - element: 4
		          type: array
		          value:
		            - {element: 5, type: reference, model: base.prt}
		    - {rename: H1, to: H2}
		    - {move: H2, after: DTM1}
		    - if: "%field:deep%"
		      steps:
		        - {rename: H2, to: H3}
		---
		metadata:
		  title: Export
		functionCall:
		  pluginIdVariable: PLUGIN
		  functionName: export
		  inputs:
		    - table
		    - pass: out
		    - {name: mode, value: fast}
		""";

	[Fact]
	public void StoreLoadsFeatureAndPluginCallTemplatesWithInputsAndSteps() {
		var store = new MTEStore();
		store.LoadMTEFile(Template);

		Assert.Empty(store.Errors);
		var feature = Assert.Single(store.FeatureTemplates);
		// A de-DE request finds the de text, and fr, which has no entry, gets the en text.
		Assert.Equal("Lochmuster", feature.Title.GetTranslation("de-DE"));
		Assert.Equal("Hole pattern", feature.Title.GetTranslation("fr"));
		// The tool key of the YAML is read as ModuleName.
		Assert.Equal(("Creo", "10", "Part"), (feature.ProgramName, feature.ProgramVersion, feature.ModuleName));

		Assert.Equal(
			[typeof(MTEStringInputVM), typeof(MTEFilePathInputVM), typeof(MTEFolderPathInputVM), typeof(MTELabelInputVM), typeof(MTEGroupInputVM), typeof(MTECheckGroupInputVM)],
			feature.Inputs.Children.Select(c => c.GetType()));
		var file = (MTEFilePathInputVM)feature.Inputs.Children[1];
		// The extension csv is stored as the pattern *.csv.
		Assert.Equal("*.csv", file.FileExtension.Extension);
		Assert.Equal("Tabellen", file.FileExtension.Description.GetTranslation("de"));
		Assert.Equal("H", ((MTEStringInputVM)feature.Inputs.Children[0]).Value);
		// SetField finds a field by name, even inside a group or check group, and returns false
		// when no field has that name. The two changes reach the data model, as the next lines
		// check.
		Assert.True(feature.Inputs.SetField("count", "4"));
		Assert.True(feature.Inputs.SetField("deep", false));
		Assert.False(feature.Inputs.SetField("missing", "x"));
		var group = (MTEGroupInputDM)feature.DataModel.Inputs.Children[4];
		Assert.Equal("4", ((MTEStringInputDM)group.Children[0]).Value);
		Assert.False(((MTECheckGroupInputDM)feature.DataModel.Inputs.Children[5]).Value);

		var create = Assert.IsType<MTEFeatureCreateStepVM>(feature.Steps[0]);
		Assert.Equal(("HOLE", "H1", true), (create.FeatureType, create.Name, create.SkipIfExist));
		Assert.Equal(["thru"], create.CreateOpts);
		// Tree values come back as strings whatever their type: 3 becomes "3", 2.5 becomes "2.5",
		// and surface 2 becomes "2".
		Assert.Equal("3", Assert.IsType<MTEFeatureTreeNodeIntVM>(create.Tree.Children[0]).NodeValue);
		Assert.Equal("2.5", Assert.IsType<MTEFeatureTreeNodeDoubleVM>(create.Tree.Children[1]).NodeValue);
		var reference = Assert.IsType<MTEFeatureTreeNodeReferenceVM>(create.Tree.Children[2]);
		Assert.Equal(("A_1", "2"), (reference.NodeValue, reference.Surface));
		var array = Assert.IsType<MTEFeatureTreeNodeArrayVM>(create.Tree.Children[3]);
		Assert.Equal("base.prt", Assert.IsType<MTEFeatureTreeNodeReferenceVM>(Assert.Single(array.Children)).Model);
		var rename = Assert.IsType<MTEFeatureRenameStepVM>(feature.Steps[1]);
		Assert.Equal(("H1", "H2"), (rename.Name, rename.To));
		var move = Assert.IsType<MTEFeatureMoveStepVM>(feature.Steps[2]);
		// A move given only after leaves To empty.
		Assert.Equal(("H2", "DTM1", ""), (move.Name, move.After, move.To));
		var ifStep = Assert.IsType<MTEFeatureIfStepVM>(feature.Steps[3]);
		Assert.Equal("%field:deep%", ifStep.Condition);
		Assert.Equal("H3", Assert.IsType<MTEFeatureRenameStepVM>(Assert.Single(ifStep.Steps)).To);

		var call = Assert.Single(store.PluginCallTemplates);
		Assert.Equal(("Export", "PLUGIN", "export"), (call.Title.GetTranslation("en"), call.PluginIdVariable, call.PluginFunctionName));
		// A bare input name and pass: name both map to %field:name%, while a name and value pair
		// keeps its literal value.
		Assert.Equal(
			new Dictionary<string, string> { ["table"] = "%field:table%", ["out"] = "%field:out%", ["mode"] = "fast" },
			call.DataModel.PluginFunctionInputs);
	}

	[Fact]
	public void BrokenDocumentsLandInErrorsWithTheirPosition() {
		// A real file is used so that the error messages carry its path, which the last assertion
		// checks.
		string path = Path.Combine(Path.GetTempPath(), $"mte-{Guid.NewGuid():N}.mte");
		File.WriteAllText(path, """
			generator:
			  steps:
			    - {rename: A, to: B}
			---
			generator:
			  steps:
			    - {explode: A}
			---
			inputs:
			  fields:
			    - {type: string, caption: No name}
			---
			metadata:
			  programName: [Creo, Parametric]
			""");
		try {
			var store = new MTEStore();
			store.LoadMTEFile(new FileInfo(path));

			// The first document still loads while each of the other three adds an error, so one
			// broken document does not stop the rest.
			Assert.Equal("B", ((MTEFeatureRenameStepVM)Assert.Single(Assert.Single(store.FeatureTemplates).Steps)).To);
			Assert.Equal(3, store.Errors.Count);
			Assert.Contains("Unknown Step \"explode\" at line 7 column 7", store.Errors[0]);
			Assert.Contains("All string fields must have a name! at line 11 column 7", store.Errors[1]);
			Assert.Contains("The programName value must be a scalar string at line 14 column 16", store.Errors[2]);
			Assert.All(store.Errors, e => Assert.Contains(path, e));
		}
		finally {
			File.Delete(path);
		}
	}

	[Fact]
	public void TemplateWithTranslatedStringsAndRegexValueSurvivesCyraRel() {
		var yaml = new YamlStream();
		yaml.Load(new StringReader(Template));
		// ParseMTEFile yields one result per YAML document, and the first one holds the feature
		// template.
		FeatureTemplateDM template = MTEParser.ParseMTEFile(yaml, "holes.mte").First().FeatureTemplate!;
		var holder = new TemplateHolder { Template = template, Filter = new RegexValue("^H[0-9]+$").FromImportedRegex() };

		Assembly asm = typeof(TemplateHolder).Assembly;
		var stream = new MemoryStream();
		using (var writer = XmlHelper.CreateXmlWriter(stream))
			new CyraRel<TemplateHolder>().LoadAssembly(asm).WriteObject(writer, holder);
		string xml = Encoding.UTF8.GetString(stream.ToArray());
		using var reader = XmlHelper.CreateXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
		// Writing uses CyraRel and reading uses GTXmlDeserializer, and both are given the test
		// assembly so they find TemplateHolder and its attributes.
		TemplateHolder copy = new GTXmlDeserializer<TemplateHolder>().LoadAssembly(asm).ReadObject(reader);

		Assert.Equal(template, copy.Template);
		Assert.Equal("Lochmuster", copy.Template!.Title.GetTranslation("de"));
		Assert.Equal(holder.Filter, copy.Filter);
		Assert.True(copy.Filter!.IsRegex);
		// A RegexValue built from the same pattern without FromImportedRegex is not equal to the
		// copy, so equality depends on more than the pattern text.
		Assert.NotEqual(new RegexValue("^H[0-9]+$"), copy.Filter);
	}

	[Fact]
	public void ContainerUndoesAndRedoesPropertyChanges() {
		var store = new MTEStore();
		store.LoadMTEFile(Template);
		FeatureTemplateVM feature = store.FeatureTemplates[0];
		var create = (MTEFeatureCreateStepVM)feature.Steps[0];
		var container = new UndoRedoContainer();
		// The template and its step each raise their own UndoRedoEntryCreated, so both must be
		// subscribed for their changes to reach the container.
		feature.UndoRedoEntryCreated += (_, e) => container.AddUndoEntry(e.UndoRedoEntry);
		create.UndoRedoEntryCreated += (_, e) => container.AddUndoEntry(e.UndoRedoEntry);

		feature.Title = new TranslatedString("Slot");
		create.Tree = new MTEFeatureTreeNodeRootVM(new MTEFeatureTreeNodeRootDM());
		Assert.Equal(2, container.SizeOfUndoEntries());

		container.Undo();
		// The first undo reverts the later change and restores the create step's four tree
		// elements.
		Assert.Equal(4, create.DataModel.Tree.Children.Count);
		container.Undo();
		Assert.Equal("Hole pattern", feature.DataModel.Title.GetTranslation("en"));
		Assert.Equal(0, container.SizeOfUndoEntries());

		container.Redo();
		Assert.Equal("Slot", feature.DataModel.Title.GetTranslation("en"));
		// Redo moves one entry back to the undo side and leaves the tree change waiting in redo.
		Assert.Equal((1, 1), (container.SizeOfUndoEntries(), container.SizeOfRedoEntries()));

		// Clearing, as a new or opened project does, disables undo and redo.
		container.ClearContainer();
		Assert.False(container.IsUndoEnable || container.IsRedoEnable);
	}
}
