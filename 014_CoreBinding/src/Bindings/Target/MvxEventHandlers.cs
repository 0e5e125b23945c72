using System;
using System.Linq.Expressions;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Makes a handler of any event's delegate type that ignores the event's arguments and runs an
    /// action.
    /// </summary>
    internal static class MvxEventHandlers
    {
        public static Delegate Create(Type eventHandlerType, Action action)
        {
            var parameters = Array.ConvertAll(eventHandlerType.GetMethod("Invoke").GetParameters(), p => Expression.Parameter(p.ParameterType));
            return Expression.Lambda(eventHandlerType, Expression.Invoke(Expression.Constant(action)), parameters).Compile();
        }
    }
}
