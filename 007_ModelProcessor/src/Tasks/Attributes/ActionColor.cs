using System;
using System.Windows.Media;

namespace ModelProcessor.Tasks.Attributes
{
    /// <summary>
    /// This attribute specifies the <see cref="System.Windows.Media.Color" /> of a given task
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TaskColorAttribute : Attribute
    {
        private readonly TaskColor _taskColor;

        /// <summary>
        /// This attribute specifies the <see cref="System.Windows.Media.Color" /> of a given action
        /// </summary>
        /// <param name="color">The color of the action</param>
        public TaskColorAttribute(TaskColor color)
        {
            _taskColor = color;
        }

        /// <summary>
        /// The <see cref="System.Windows.Media.Color" /> of the specified task
        /// </summary>
        public TaskColor Color => _taskColor;
    }

    /// <summary>
    /// Helpers that gets the colors and brushes of <see cref="TaskColor" />
    /// </summary>
    public static class ActionColorExtensions
    {
        /// <summary>
        /// Returns the <see cref="Color" /> of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The color for color extractions</param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string ColorKey(this TaskColor color) => $"TaskColor_{color}";

        /// <summary>
        /// Returns the <see cref="Brush" /> of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The color for brush extractions</param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string BrushKey(this TaskColor color) => $"{color.ColorKey()}_Brush";

        /// <summary>
        /// Returns the color in a light version of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The key as a <see cref="string" /></param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string LightColorKey(this TaskColor color) => $"{color.ColorKey()}_Light";

        /// <summary>
        /// Returns the background color of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The key as a <see cref="string" /></param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string BackgroundColorKey(this TaskColor color) => $"{color.ColorKey()}_Background";

        /// <summary>
        /// Returns the border color of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The key as a <see cref="string" /></param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string BorderColorKey(this TaskColor color) => $"{color.ColorKey()}_Border";

        /// <summary>
        /// Returns the <see cref="Brush" /> in a light version of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The key as a <see cref="string" /></param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string LightBrushKey(this TaskColor color) => $"{color.BrushKey()}_Light";

        /// <summary>
        /// Returns the <see cref="Brush" /> of the background  of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The key as a <see cref="string" /></param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string BackgroundBrushKey(this TaskColor color) => $"{color.BrushKey()}_Background";

        /// <summary>
        /// Returns the <see cref="Brush" /> of the border of the <see cref="string" /> key
        /// </summary>
        /// <param name="color">The key as a <see cref="string" /></param>
        /// <returns>The key as a <see cref="string" /></returns>
        public static string BorderBrushKey(this TaskColor color) => $"{color.BrushKey()}_Border";
    }
}
