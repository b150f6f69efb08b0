using System;
using System.Linq;
using System.Reflection;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessorControls.DataClasses
{
    public static class AttributeHelper
    {
        /// <summary>
        /// Gets the attribute of given type from a certain property that belongs to the instance of the object.
        /// Example of usage: ex.GetPropertyAttribute&lt;ValidationAttribute&gt;("Exception")
        /// </summary>
        /// <typeparam name="T">Type of attribute we are looking for</typeparam>
        /// <param name="obj">The object instance that has this property</param>
        /// <param name="propertyName">The property name we are looking for</param>
        /// <returns>A reference to the attribute instance if found, or null</returns>
        public static T GetPropertyAttribute<T>(this object obj, string propertyName)
        where T : Attribute
        {
            // A null instance or a property not found by name gives null rather than an exception.
            // A name that matches more than one property makes GetProperty throw
            // AmbiguousMatchException.
            if (obj == null)
                return null;

            PropertyInfo prop = obj.GetType().GetProperty(propertyName);
            if (prop == null)
                return null;
            return prop.GetCustomAttribute<T>();
        }

        /// <summary>
        /// Gets the attribute of given type from a certain property that belongs to the instance of the object.
        /// Example of usage: ex.GetPropertyAttribute&lt;ValidationAttribute&gt;("Exception")
        /// </summary>
        /// <typeparam name="T">Type of attribute we are looking for</typeparam>
        /// <param name="obj">The object instance that has this property</param>
        /// <param name="propertyName">The property name we are looking for</param>
        /// <returns>True if the attribute is found, or false</returns>
        public static bool HasPropertyAttribute<T>(this object obj, string propertyName)
            where T : Attribute
        {
            // Works on a null instance too, since the extension call returns null and this yields
            // false.
            return obj.GetPropertyAttribute<T>(propertyName) != null;
        }
    }
}
