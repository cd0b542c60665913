using System;
using System.Linq;
using System.Reflection;

namespace SolroFen.Reflection
{
    /// <summary>
    /// Late-bound access to members of the host's objects: properties, fields, methods and events
    /// looked up by name. A member that does not exist fails the call with an exception.
    /// </summary>
    public static class ReflectionUtils
    {
        private const BindingFlags NonPublicInstance = BindingFlags.NonPublic | BindingFlags.Instance;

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

        /// <summary>
        /// Sets a non-public instance property, declared by the object's class or a base class.
        /// </summary>
        public static void SetNonPublicProperty(object component, string name, object value)
        {
            var property = FindMember(component, type => type.GetProperty(name, NonPublicInstance | BindingFlags.DeclaredOnly), "property", name);
            property.SetValue(component, value, null);
        }

        /// <summary>
        /// Reads a non-public instance field, declared by the object's class or a base class (so
        /// private fields of base classes are found too).
        /// </summary>
        public static object GetNonPublicField(object component, string name)
        {
            var field = FindMember(component, type => type.GetField(name, NonPublicInstance | BindingFlags.DeclaredOnly), "field", name);
            return field.GetValue(component);
        }

        /// <summary>
        /// Sets a non-public instance field, declared by the object's class or a base class.
        /// </summary>
        public static void SetNonPublicField(object component, string name, object value)
        {
            var field = FindMember(component, type => type.GetField(name, NonPublicInstance | BindingFlags.DeclaredOnly), "field", name);
            field.SetValue(component, value);
        }

        /// <summary>
        /// Casts the value, so a mismatched T throws InvalidCastException.
        /// </summary>
        public static T GetNonPublicField<T>(object component, string name) =>
            (T) GetNonPublicField(component, name);

        /// <summary>
        /// Calls a public instance method; the overload is chosen by the arguments. An exception
        /// thrown by the method arrives wrapped in a TargetInvocationException.
        /// </summary>
        public static object InvokeMethod(object component, string name, params object[] args) =>
            component.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
                null, component, args);

        public static T InvokeMethod<T>(object component, string name, params object[] args) =>
            (T) InvokeMethod(component, name, args);

        /// <summary>
        /// Calls a non-public instance method, declared by the object's class or a base class; the
        /// overload is chosen by the arguments.
        /// </summary>
        public static object InvokeNonPublicMethod(object component, string name, object[] args)
        {
            if (component == null)
                throw new ArgumentNullException(nameof(component));

            for (var type = component.GetType(); type != null; type = type.BaseType)
            {
                var declared = type.GetMember(name, MemberTypes.Method, NonPublicInstance | BindingFlags.DeclaredOnly);
                if (declared.Length > 0)
                    return type.InvokeMember(name, BindingFlags.InvokeMethod | NonPublicInstance | BindingFlags.DeclaredOnly,
                        null, component, args);
            }

            throw new MissingMethodException(component.GetType().FullName, name);
        }

        public static T InvokeNonPublicMethod<T>(object component, string name, object[] args) =>
            (T) InvokeNonPublicMethod(component, name, args);

        /// <summary>
        /// Adds the handler to an event of the object, public or not. The handler may be of a
        /// more general delegate type than the event's (an EventHandler for an event with its own
        /// EventArgs): it is rebound to the event's type.
        /// </summary>
        public static void SubscribeEvent(object component, string eventName, Delegate handler)
        {
            var eventInfo = FindEvent(component, eventName);
            eventInfo.GetAddMethod(true).Invoke(component, new object[] { ConvertHandler(handler, eventInfo.EventHandlerType) });
        }

        /// <summary>
        /// Removes a handler added by SubscribeEvent: the rebound delegate equals the one added,
        /// because it has the same target and method.
        /// </summary>
        public static void UnsubscribeEvent(object component, string eventName, Delegate handler)
        {
            var eventInfo = FindEvent(component, eventName);
            eventInfo.GetRemoveMethod(true).Invoke(component, new object[] { ConvertHandler(handler, eventInfo.EventHandlerType) });
        }

        /// <summary>
        /// A type of the named assembly: an assembly already loaded (matched by simple or full
        /// name) or else loaded by that name. Throws when the assembly or the type cannot be found.
        /// </summary>
        public static Type GetType(string assemblyName, string typeName)
        {
            var assembly = AppDomain.CurrentDomain.GetAssemblies()
                               .FirstOrDefault(it => it.GetName().Name == assemblyName || it.FullName == assemblyName)
                           ?? Assembly.Load(assemblyName);

            return assembly.GetType(typeName, true);
        }

        private static EventInfo FindEvent(object component, string eventName) =>
            FindMember(component, type => type.GetEvent(eventName, BindingFlags.Public | NonPublicInstance | BindingFlags.DeclaredOnly), "event", eventName);

        private static Delegate ConvertHandler(Delegate handler, Type eventHandlerType)
        {
            if (handler == null || eventHandlerType.IsInstanceOfType(handler))
                return handler;

            return handler.Target == null
                ? Delegate.CreateDelegate(eventHandlerType, handler.Method)
                : Delegate.CreateDelegate(eventHandlerType, handler.Target, handler.Method);
        }

        /// <summary>
        /// Looks for the member on the object's class, then on each base class in turn.
        /// </summary>
        private static TMember FindMember<TMember>(object component, Func<Type, TMember> find, string kind, string name)
            where TMember : MemberInfo
        {
            if (component == null)
                throw new ArgumentNullException(nameof(component));

            for (var type = component.GetType(); type != null; type = type.BaseType)
            {
                var member = find(type);
                if (member != null)
                    return member;
            }

            throw new MissingMemberException(component.GetType().FullName, kind + " " + name);
        }
    }
}
