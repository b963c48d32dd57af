using System;
using System.Linq.Expressions;

namespace VellaTix.Sdk.XF
{
    /// <summary>
    /// The name of the property or field an expression reads (() => Model.Title gives "Title"),
    /// for change notifications that name their property without a string.
    /// </summary>
    public static class MemberNameHelper
    {
        public static string GetMemberName<T>(Expression<Func<T>> expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return body is MemberExpression member
                ? member.Member.Name
                : throw new ArgumentException("The expression does not read a member.", nameof(expression));
        }
    }
}
