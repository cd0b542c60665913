/*
 * Lists the values of enum type T and reads one attribute from the member whose name matches a
 * value's text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SolroFen.Utils
{
    public static class EnumUtils<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetValues()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TAttribute GetAttribute<TAttribute>(T value) where TAttribute : Attribute
        {
            var result = default(TAttribute);

            // Undefined numbers or combined flags match no single member, so the result stays
            // null.
            var member = typeof(T).GetMember(value.ToString()).FirstOrDefault();
            if (member != null)
            {
                result = (TAttribute) Attribute.GetCustomAttribute(member, typeof(TAttribute));
            }

            return result;
        }
    }
}
