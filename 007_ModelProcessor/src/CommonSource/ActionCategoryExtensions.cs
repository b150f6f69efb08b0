/*
 * Builds resource key strings for a Category by joining a fixed prefix with the enum member's
 * name, plus a _Negated suffix for the negated variants.
 */
using GTViewModelPalette.Attributes;

namespace ModelProcessor.CommonSource
{
    public static class ActionCategoryExtensions
    {
        public static string TaskIconKey(this Category category)
        {
            // Concatenating the enum uses its ToString name, so a member named Foo gives Task_Foo.
            return "Task_" + category;
        }
        public static string TaskDarkIconKey(this Category category)
        {
            return $"TaskPaletteImage_{category}";
        }

        public static string FilterIconKey(this Category category)
        {
            return "Filter_" + category;
        }
        public static string NegatedFilterIconKey(this Category category)
        {
            // The suffix follows the category, so Filter_Foo becomes Filter_Foo_Negated.
            return "Filter_" + category + "_Negated";
        }

        public static string FeatureFilterIconKey(this Category category)
        {
            return "FeatureFilter_" + category;
        }
        public static string NegatedFeatureFilterIconKey(this Category category)
        {
            return "FeatureFilter_" + category + "_Negated";
        }


    }
}
