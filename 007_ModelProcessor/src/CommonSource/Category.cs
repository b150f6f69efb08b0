using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using GTViewModelPalette.PropertyGrid.Attributes;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// Categories for the filters/tasks, used for grouping in 
    /// the UI elements,
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// The default category, if no category is set
        /// </summary>
        [TitleKey("Filters_Category_Default")]
        [HelpKey("mp_filter_cat_Default")] // Documented in the Filters reference
        Default,

        /// <summary>
        /// The category for the model filters/tasks
        /// </summary>
        [TitleKey("Filters_Category_Model")]
        [HelpKey("mp_filter_cat_Model")] // Documented in the Filters reference
        [IconResource("Model_DarkSlateBlue")]
        Model,

        /// <summary>
        /// The category for the material filters/tasks
        /// </summary>
        [TitleKey("Filters_Category_Materials")]
        [HelpKey("mp_filter_cat_Materials")] // Documented in the Filters reference
        [IconResource("Material_Default_White")]
        Materials,

        /// <summary>
        /// That category that has filters for the model metadata properties
        /// </summary>
        [TitleKey("Filters_Category_ModelProperties")]
        [HelpKey("mp_filter_cat_ModelProperties")] // Documented in the Filters reference
        [IconResource("ModelProperty")]
        ModelProperties,

        /// <summary>
        /// That category that has filters for the drawings
        /// </summary>
        [TitleKey("Filters_Category_Drawing")]
        [HelpKey("mp_filter_cat_Drawing")] // Documented in the Filters reference
        [IconResource("Drawing")]
        Drawing,

        /// <summary>
        /// That category that has filters for the relations
        /// </summary>
        [TitleKey("Filters_Category_Relations")]
        [HelpKey("mp_filter_cat_Relations")] // Documented in the Filters reference
        [IconResource("Relation")]
        Relations,

        /// <summary>
        /// That category that has filters for the style states
        /// </summary>
        [TitleKey("Filters_Category_StyleState")]
        [HelpKey("mp_filter_cat_StyleState")] // Documented in the Filters reference
        [IconResource("StyleState")]
        StyleState,
    }
}
