/*
 * Class-level attribute that tags a class with a Category, fixed at construction and exposed
 * read-only through the CategoryAttribute<Category> interface.
 */
using System;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.CommonSource
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CategorizedAttribute : Attribute, CategoryAttribute<Category>
    {
        private Category category;

        public CategorizedAttribute(Category category)
        {
            this.category = category;
        }

        public Category Category { get => category; }
    }
}
