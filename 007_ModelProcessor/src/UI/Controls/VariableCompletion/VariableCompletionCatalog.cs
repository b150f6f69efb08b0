/*
 * Builds the fixed list of completion items once and filters it by editor mode. CreateItems calls
 * Add once per entry, and Add turns each entry into one item per spelling: the first spelling
 * stands alone, and each later spelling records the first as its canonical variable. The category
 * and description names become resource keys, which VariableCompletionItem resolves into display
 * text and a color key. The engine reads only GetItems, so the order of the Add calls is the order
 * every search starts from.
 */
using System.Collections.Generic;
using System.Linq;

namespace ModelProcessor.UI.Controls.VariableCompletion
{
    public static class VariableCompletionCatalog
    {
        /// <summary>
        /// Initialized once on first use of the class and shared by all callers; nothing here
        /// modifies the array after CreateItems returns.
        /// </summary>
        public static IReadOnlyList<VariableCompletionItem> Items { get; } = CreateItems();

        /// <summary>
        /// An item is kept when its mode flags share at least one bit with the requested mode. For
        /// Drawing (4), an item marked Part | Assembly (3) gives 3 &amp; 4 = 0 and is dropped,
        /// while All (7) keeps every item; a mode of 0 returns nothing. Each call builds a new
        /// array.
        /// </summary>
        public static IReadOnlyList<VariableCompletionItem> GetItems(VariableCompletionMode mode) =>
            Items.Where(item => (item.Modes & mode) != 0).ToArray();

        private static VariableCompletionItem[] CreateItems()
        {
            var items = new List<VariableCompletionItem>();

            // String operations are offered in every mode with one spelling each, so none of these
            // items has a canonical variable.
            Add(items, "StringOperation", "Post", VariableCompletionMode.All, "$$post$N$s$$");
            Add(items, "StringOperation", "Poste", VariableCompletionMode.All, "$$poste$N$s$$");
            Add(items, "StringOperation", "Posts", VariableCompletionMode.All, "$$posts$A$s$$");
            Add(items, "StringOperation", "Pre", VariableCompletionMode.All, "$$pre$N$s$$");
            Add(items, "StringOperation", "Pree", VariableCompletionMode.All, "$$pree$N$s$$");
            Add(items, "StringOperation", "Pres", VariableCompletionMode.All, "$$pres$A$s$$");
            Add(items, "StringOperation", "Repl", VariableCompletionMode.All, "$$repl$A$B$s$$");
            Add(items, "StringOperation", "Sub", VariableCompletionMode.All, "$$sub$A$B$s$$");

            // Two spellings give two items: "@combview@" as the primary, and "@combstate@", whose
            // Text resolves to "@combview@". Offered for parts and assemblies only.
            Add(items, "CombinedView", "CombinedView", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@combview@", "@combstate@");
            // Assembly-only entries never reach a Part or Drawing editor through GetItems.
            Add(items, "CombinedView", "ExplodeState", VariableCompletionMode.Assembly, "@explodestate@", "@explodedstate@");
            Add(items, "CombinedView", "LayerState", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@layerstate@");
            Add(items, "CombinedView", "Orientation", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@orientation@", "@view@");
            Add(items, "CombinedView", "SimplifiedRepresentation", VariableCompletionMode.Assembly, "@simprep@");
            Add(items, "CombinedView", "StyleState", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@stylestate@", "@displaystyle@");
            Add(items, "CombinedView", "CrossSection", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@xsec@");

            // The drawing group is limited to the Drawing flag; its alternative spellings insert
            // the first form, so "@curpagename@" inserts "@cursheetname@".
            Add(items, "Drawing", "CurrentDrawingModelName", VariableCompletionMode.Drawing, "@curdrwmdln@");
            Add(items, "Drawing", "CurrentDrawingModelType", VariableCompletionMode.Drawing, "@curdrwmdltype@");
            Add(items, "Drawing", "CurrentSheetModelScale", VariableCompletionMode.Drawing, "@cursheetcurmdlscale@");
            Add(items, "Drawing", "CurrentSheetModelScaleIso", VariableCompletionMode.Drawing, "@cursheetcurmdlscaleISO@");
            Add(items, "Drawing", "CurrentSheetFormat", VariableCompletionMode.Drawing, "@cursheetformat@", "@curpageformat@");
            Add(items, "Drawing", "CurrentSheetName", VariableCompletionMode.Drawing, "@cursheetname@", "@curpagename@");
            Add(items, "Drawing", "CurrentSheetSize", VariableCompletionMode.Drawing, "@cursheetsize@", "@curpagesize@");
            Add(items, "Drawing", "MaximumSheet", VariableCompletionMode.Drawing, "@maxsheet@", "@maxpage@");
            Add(items, "Drawing", "SheetNumber", VariableCompletionMode.Drawing, "@sheetno@", "@pageno@");

            // Path and directory variables are available in every mode.
            Add(items, "PathDirectory", "DefaultLayerModel", VariableCompletionMode.All, "@default_layer_model@");
            Add(items, "PathDirectory", "ProMaterialDirectory", VariableCompletionMode.All, "@pro_material_dir@");
            Add(items, "PathDirectory", "ProjectDirectory", VariableCompletionMode.All, "@project_dir@");
            // Three spellings yield three items, two of which point at "@curworkdir@" as their
            // canonical variable.
            Add(items, "PathDirectory", "CurrentWorkingDirectory", VariableCompletionMode.All, "@curworkdir@", "@workdir@", "@cwd@");
            Add(items, "PathDirectory", "ModelPath", VariableCompletionMode.All, "@mdlpath@", "@filepath@");
            Add(items, "PathDirectory", "ModelPosixPath", VariableCompletionMode.All, "@mdlpathr@");
            Add(items, "PathDirectory", "Origin", VariableCompletionMode.All, "@origin@");

            // Model information mostly applies in every mode; the first entry is Part only and the
            // two selection entries are Assembly only.
            Add(items, "ModelInformation", "StandardBody", VariableCompletionMode.Part, "@body@");
            Add(items, "ModelInformation", "CommonName", VariableCompletionMode.All, "@common@");
            Add(items, "ModelInformation", "FileName", VariableCompletionMode.All, "@filename@");
            Add(items, "ModelInformation", "FileVersion", VariableCompletionMode.All, "@fileversion@");
            Add(items, "ModelInformation", "FullModelName", VariableCompletionMode.All, "@fullmdln@");
            Add(items, "ModelInformation", "GenericName", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@genname@");
            Add(items, "ModelInformation", "ModelName", VariableCompletionMode.All, "@mdln@");
            Add(items, "ModelInformation", "ModelNumber", VariableCompletionMode.All, "@mdlno@");
            Add(items, "ModelInformation", "ModelType", VariableCompletionMode.All, "@mdltype@");
            Add(items, "ModelInformation", "SelectedModelName", VariableCompletionMode.Assembly, "@selmdln@");
            Add(items, "ModelInformation", "SelectedModelPath", VariableCompletionMode.Assembly, "@selmdlpath@");

            // Processing-context entries are Part or Assembly, except the last two, which apply in
            // every mode.
            Add(items, "ProcessingContext", "FeatureId", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@featID@");
            Add(items, "ProcessingContext", "FeatureName", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@featname@");
            Add(items, "ProcessingContext", "FeatureType", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@feattype@");
            Add(items, "ProcessingContext", "CurrentFeature", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@feat@");
            Add(items, "ProcessingContext", "RelationLine", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@line@");
            Add(items, "ProcessingContext", "Number", VariableCompletionMode.All, "@number@");
            Add(items, "ProcessingContext", "ParameterValue", VariableCompletionMode.All, "@para@");

            Add(items, "Regeneration", "RegenerationStatus", VariableCompletionMode.Part | VariableCompletionMode.Assembly, "@regen_status@");

            // Date and time variables apply in every mode; "@datetime@" is an alternative spelling
            // of "@fulldate@".
            Add(items, "DateTime", "Date", VariableCompletionMode.All, "@date@");
            Add(items, "DateTime", "DateGerman", VariableCompletionMode.All, "@datede@");
            Add(items, "DateTime", "DateEnglish", VariableCompletionMode.All, "@dateen@");
            Add(items, "DateTime", "DateUs", VariableCompletionMode.All, "@dateus@");
            Add(items, "DateTime", "DateUsShort", VariableCompletionMode.All, "@dateusshort@");
            Add(items, "DateTime", "FullDate", VariableCompletionMode.All, "@fulldate@", "@datetime@");
            Add(items, "DateTime", "Time", VariableCompletionMode.All, "@time@");
            Add(items, "DateTime", "TimeWithSeconds", VariableCompletionMode.All, "@time_with_seconds@");
            Add(items, "DateTime", "Time12", VariableCompletionMode.All, "@time12@");
            Add(items, "DateTime", "Time24", VariableCompletionMode.All, "@time24@");
            Add(items, "DateTime", "TimeGerman", VariableCompletionMode.All, "@timede@");
            Add(items, "DateTime", "TimeEnglish", VariableCompletionMode.All, "@timeen@");

            Add(items, "ModelProcessorInternal", "ErrorCount", VariableCompletionMode.All, "@errorcount@");
            Add(items, "ModelProcessorInternal", "LogFile", VariableCompletionMode.All, "@logfile@");
            Add(items, "WindchillWorker", "Oid", VariableCompletionMode.All, "@oid@");
            // The angle-bracket text is part of the stored variable and is inserted literally when
            // accepted.
            Add(items, "WindchillWorker", "TransferDirectory", VariableCompletionMode.All, "@workdir:<PATH>@");

            // The '%' entries include the literal text PARAM, which is inserted as written.
            Add(items, "ParameterOperation", "Parameter", VariableCompletionMode.All, "%PARAM%");
            Add(items, "ParameterOperation", "DoubleAsExponent", VariableCompletionMode.All, "%DubAsE:PARAM%");
            Add(items, "ParameterOperation", "ParameterLength", VariableCompletionMode.All, "%length:PARAM%");
            Add(items, "ParameterOperation", "NumberWithoutTrailingZeros", VariableCompletionMode.All, "%NoZero:PARAM%");
            Add(items, "ParameterOperation", "ParameterToLower", VariableCompletionMode.All, "%tolower:PARAM%");
            Add(items, "ParameterOperation", "ParameterToUpper", VariableCompletionMode.All, "%toupper:PARAM%");
            // These two are the only parameter operations limited to a single mode, Part and
            // Drawing respectively.
            Add(items, "ParameterOperation", "CurrentMaterialParameter", VariableCompletionMode.Part, "%curmat:PARAM%");
            Add(items, "ParameterOperation", "CurrentDrawingModelParameter", VariableCompletionMode.Drawing, "%curmod:PARAM%");

            Add(items, "UserVariable", "UserVariable", VariableCompletionMode.All, "%user:PARAM%");
            Add(items, "Environment", "CreoConfiguration", VariableCompletionMode.All, "%conf:PARAM%");
            // The second spelling uses the '§' marker; because it is an alias of "%env:PARAM%",
            // accepting it inserts the '%' form.
            Add(items, "Environment", "CreoEnvironmentVariable", VariableCompletionMode.All, "%env:PARAM%", "§PARAM§");
            Add(items, "Environment", "TemporaryDirectory", VariableCompletionMode.All, "@temp@");

            // Copied to an array so Items holds a fixed snapshot rather than the list being
            // filled.
            return items.ToArray();
        }

        /// <summary>
        /// Creates the items for one catalog entry and appends them to the given collection.
        /// </summary>
        private static void Add(
            ICollection<VariableCompletionItem> items,
            string category,
            string description,
            VariableCompletionMode modes,
            params string[] variables)
        {
            // An entry without spellings adds nothing.
            if (variables.Length == 0)
            {
                return;
            }

            // The first spelling is the primary one, and items built from it carry no canonical
            // variable.
            string primaryVariable = variables[0];
            foreach (var variable in variables)
            {
                // A spelling equal to the primary becomes another primary item. Every item from
                // one call shares the same category key, "VariableCompletion_Category_" plus the
                // category, which CategoryColorResourceKey matches to pick a color, and the same
                // description key. isPreferred is never passed here, so it is false for every
                // catalog item.
                items.Add(
                    primaryVariable.Equals(variable)
                        ? new VariableCompletionItem(
                            variable,
                            $"VariableCompletion_Category_{category}",
                            $"VariableCompletion_Description_{description}",
                            modes)
                        : new VariableCompletionItem(
                            variable,
                            $"VariableCompletion_Category_{category}",
                            $"VariableCompletion_Description_{description}",
                            modes,
                            primaryVariable));
            }
        }
    }
}
