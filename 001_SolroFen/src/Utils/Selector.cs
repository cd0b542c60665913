/*
 * Chains one to three selector functions, feeding each result into the next.
 */
using System;
using System.Runtime.CompilerServices;

namespace SolroFen.Utils
{
    public static class Selector
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TResult Get<T, TResult>(this T t, Func<T, TResult> selector)
        {
            return selector(t);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TResult Get<T1, T2, TResult>(T1 t1, Func<T1, T2> selector1, Func<T2, TResult> selector2)
        {
            // The inner call runs first: with t1 = "abc", selector1 = s => s.Length and selector2
            // = n => n * 2, the result is 6.
            return Get(Get(t1, selector1), selector2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TResult Get<T1, T2, T3, TResult>(T1 t1, Func<T1, T2> selector1, Func<T2, T3> selector2, Func<T3, TResult> selector3)
        {
            return Get(Get(Get(t1, selector1), selector2), selector3);
        }
    }
}
