using System.Reflection;

namespace SolroFen.SqlFormatter.Utils
{
    public static class ReflectionUtils
    {
        public static bool PropertyExists(object component, string name) =>
            component.GetType().GetProperty(name) != null;

        /// <summary>
        /// Only public properties are found; index is passed on for indexed properties and is empty
        /// otherwise.
        /// </summary>
        public static object GetProperty(object component, string name, params object[] index) =>
            component.GetType().GetProperty(name).GetValue(component, index);

        /// <summary>
        /// Casts the value, so a mismatched T throws InvalidCastException.
        /// </summary>
        public static T GetProperty<T>(object component, string name, params object[] index) =>
            (T) GetProperty(component, name, index);

        /// <summary>
        /// Only non-public instance properties are found; a missing name gives null here, so
        /// GetValue then throws.
        /// </summary>
        public static object GetNonPublicProperty(object component, string name, params object[] index) =>
            component.GetType().GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(component, index);

        public static T GetNonPublicProperty<T>(object component, string name, params object[] index) =>
            (T) GetNonPublicProperty(component, name, index);
    }
}
