using System;
using System.Linq.Expressions;

namespace SolroFen.Utils
{
    public static class ExpressionExtensions<T>
    {
        /// <summary>
        /// The name of the property the lambda reads, e.g. "Text" for it => it.Text.
        /// </summary>
        public static string GetName<TValue>(Expression<Func<T, TValue>> expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
