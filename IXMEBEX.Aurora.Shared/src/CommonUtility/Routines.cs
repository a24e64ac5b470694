using System;
using System.ComponentModel;
using System.Reflection;

namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// General helpers.
    /// </summary>
    public static class Routines
    {
        /// <summary>
        /// Returns the text of the enum value's [Description] attribute, or the value's name when
        /// it has none.
        /// </summary>
        /// <typeparam name="T">enum type</typeparam>
        /// <param name="value">enum value</param>
        public static string ToDescription<T>(this T value) where T : struct
        {
            string name = value.ToString();
            FieldInfo field = typeof(T).GetField(name);
            if (field != null)
            {
                DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (attribute != null)
                {
                    return attribute.Description;
                }
            }

            return name;
        }
    }
}
