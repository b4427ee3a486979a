using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace ChartnotesManager.Helper
{
    public static class EnumHelper<T> where T : struct
    {
        /// <summary>
        /// The [Display(Name)] text of every value of the enum of the given value, in value
        /// order; a value without the attribute gives its name.
        /// </summary>
        public static IList<string> GetDisplayValues(T value)
        {
            Type enumType = value.GetType();
            return Enum.GetNames(enumType)
                .Select(name => enumType.GetField(name).GetCustomAttribute<DisplayAttribute>()?.GetName() ?? name)
                .ToList();
        }
    }
}
