using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using GTViewModelPalette.PropertyGrid.Attributes;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// Categories for the filters/tasks, used for grouping in 
    /// the UI elements,
    /// Explicit numbers give each category a stable value, so new entries must be appended rather
    /// than inserted, or stored values would shift.
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// The default category, if no category is set
        /// </summary>
        [TitleKey("Filters_Category_Default")]
        [HelpKey("mp_filter_cat_Default")] // Documented in the Filters reference
        Default = 29,

        /// <summary>
        /// The category for the model filters/tasks
        /// </summary>
        [TitleKey("Filters_Category_Model")]
        [HelpKey("mp_filter_cat_Model")] // Documented in the Filters reference
        [IconResource("Model_DarkSlateBlue")]
        Model = 6,

        /// <summary>
        /// The category for the material filters/tasks
        /// </summary>
        [TitleKey("Filters_Category_Materials")]
        [HelpKey("mp_filter_cat_Materials")] // Documented in the Filters reference
        [IconResource("Material_Default_White")]
        Materials = 30,

        /// <summary>
        /// That category that has filters for the model metadata properties
        /// </summary>
        [TitleKey("Filters_Category_ModelProperties")]
        [HelpKey("mp_filter_cat_ModelProperties")] // Documented in the Filters reference
        [IconResource("ModelProperty")]
        ModelProperties = 7,

        /// <summary>
        /// That category that has filters for the drawings
        /// </summary>
        [TitleKey("Filters_Category_Drawing")]
        [HelpKey("mp_filter_cat_Drawing")] // Documented in the Filters reference
        [IconResource("Drawing")]
        Drawing = 14,

        /// <summary>
        /// That category that has filters for the relations
        /// </summary>
        [TitleKey("Filters_Category_Relations")]
        [HelpKey("mp_filter_cat_Relations")] // Documented in the Filters reference
        [IconResource("Relation")]
        Relations = 13,

        /// <summary>
        /// That category that has filters for the style states
        /// </summary>
        [TitleKey("Filters_Category_StyleState")]
        [HelpKey("mp_filter_cat_StyleState")] // Documented in the Filters reference
        [IconResource("StyleState")]
        StyleState = 23,

        CrossSection = 0,
        Environment = 1,
        Group = 2,
        Parameter = 3,
        Material = 4,
        Report = 5,
        ModelProcessor = 8,
        FamilyTable = 9,
        ExplodeState = 10,
        CombinedState = 11,
        Layer = 12,
        DrawingSymbols = 15,
        Export = 16,
        ModelViews = 17,
        Appearance = 18,
        Windchill = 19,
        SimpRep = 20,
        ProProgram = 21,
        DrawingTable = 22,
        Holes = 24,
        Dimensions = 25,
        Body = 26,
        Component = 27,
        File = 28,
        DrawingNotes = 31,
    }
}
