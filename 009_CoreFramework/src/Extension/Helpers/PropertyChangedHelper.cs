using System;
using System.Linq.Expressions;

namespace Core.Framework.Extension.Helpers
{
    public static class PropertyChangedHelper
    {
        /// <summary>
        /// The name of the member that the lambda reads last: "Volume" for vm => vm.Order.Volume.
        /// A cast around the member is looked through.
        /// </summary>
        public static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> propertyExpression)
        {
            var body = propertyExpression.Body is UnaryExpression unary ? unary.Operand : propertyExpression.Body;
            return body is MemberExpression member
                ? member.Member.Name
                : throw new ArgumentException("The lambda does not read a member: " + propertyExpression, nameof(propertyExpression));
        }
    }
}
