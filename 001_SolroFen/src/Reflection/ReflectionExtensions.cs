/*
 * Each method adds no logic of its own. It passes its receiver and arguments unchanged to the
 * ReflectionUtils method of the same name and returns that method's result, so any behavior on
 * missing members or null values comes from ReflectionUtils.
 */
namespace SolroFen.Reflection
{
    /// <summary>
    /// The ReflectionUtils calls written on the object itself: o.GetProperty&lt;T&gt;("Name").
    /// </summary>
    public static class ReflectionExtensions
    {
        public static bool PropertyExists(this object component, string name) =>
            ReflectionUtils.PropertyExists(component, name);

        /// <summary>
        /// With no index arguments, params passes an empty array rather than null. The same holds
        /// for the other params overloads.
        /// </summary>
        public static object GetProperty(this object component, string name, params object[] index) =>
            ReflectionUtils.GetProperty(component, name, index);

        public static T GetProperty<T>(this object component, string name, params object[] index) =>
            ReflectionUtils.GetProperty<T>(component, name, index);

        /// <summary>
        /// Only the non-public variants take a value to set. Nothing here sets a public property.
        /// </summary>
        public static object GetNonPublicProperty(this object component, string name, params object[] index) =>
            ReflectionUtils.GetNonPublicProperty(component, name, index);

        public static void SetNonPublicProperty(this object component, string name, object value) =>
            ReflectionUtils.SetNonPublicProperty(component, name, value);

        public static T InvokeMethod<T>(this object component, string name, params object[] args) =>
            ReflectionUtils.InvokeMethod<T>(component, name, args);
    }
}
