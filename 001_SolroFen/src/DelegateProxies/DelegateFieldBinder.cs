/*
 * Fills every static field of a delegate type in this assembly with a delegate to a method of the
 * same module, both looked up by metadata token.
 */
using System;
using System.Reflection;

namespace DelegateProxies
{
    internal class DelegateFieldBinder
    {
        internal delegate void ObjectAction(object o);

        internal static Module manifestModule;

        static DelegateFieldBinder()
        {
            DelegateFieldBinder.manifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }

        internal static void BindDelegateFields(int typemdt)
        {
            // typemdt is offset by a fixed constant to form the token ResolveType expects.
            Type delegateType = manifestModule.ResolveType(33554432 + typemdt);
            FieldInfo[] fields = delegateType.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                // Each field's own token, shifted by a fixed constant, gives its method's token.
                // That method must match delegateType's signature, because each field gets a
                // delegate of that type.
                MethodInfo method = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 100663296);
                field.SetValue(null, Delegate.CreateDelegate(delegateType, method));
            }
        }
    }
}
