using System;

namespace ChartNotesManager.Model
{
    /// <summary>
    /// A single selectable text option within a category, with its own display flag independent of
    /// the parent category.
    /// </summary>
    public class CategoryOptions : ICloneable
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is displayed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDisplayed { get; set; }

        /// <summary>
        /// Gets or sets the category options.
        /// </summary>
        /// <value>
        /// The category options.
        /// </value>
        public string Options { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // A shallow copy is enough because both members are a bool and an immutable string.
            return this.MemberwiseClone();
        }
    }
}
