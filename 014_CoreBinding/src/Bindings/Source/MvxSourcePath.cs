/*
 * Turns a binding lambda into an ordered list of steps, each a member or an indexer with fixed
 * arguments. Parse walks the expression tree from the lambda's body back to its parameter and puts
 * each step it meets in front, so Steps run from the data context outward.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Core.Binding.Bindings.Source
{
    /// <summary>
    /// The steps from a data context to a bound value, read from a lambda such as
    /// vm => vm.SymbolQuotesViewModel.Bid. A lambda that returns its parameter has no steps: the
    /// value is the data context itself.
    /// </summary>
    public sealed class MvxSourcePath
    {
        private MvxSourcePath(IReadOnlyList<MvxSourceStep> steps)
        {
            Steps = steps;
        }

        public IReadOnlyList<MvxSourceStep> Steps { get; }

        #region Public Methods

        /// <summary>
        /// Accepts members, casts and indexers whose arguments do not depend on the parameter.
        /// </summary>
        public static MvxSourcePath Parse(LambdaExpression lambda)
        {
            var steps = new List<MvxSourceStep>();
            var expression = lambda.Body;
            // The walk stops only at a parameter; a body rooted anywhere else, such as a constant,
            // reaches the default case and throws.
            while (!(expression is ParameterExpression))
            {
                switch (expression)
                {
                    // Casts add no step, so vm => (object)vm.Bid gives the same single step Bid.
                    case UnaryExpression unary when unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked || unary.NodeType == ExpressionType.TypeAs:
                        expression = unary.Operand;
                        break;
                    // A null Expression means a static member, which has no instance to start
                    // from, so it falls to the default case.
                    case MemberExpression member when member.Expression != null:
                        // Inserting at index 0 restores reading order: for vm =>
                        // vm.SymbolQuotesViewModel.Bid, Bid is added first, then
                        // SymbolQuotesViewModel goes in front of it.
                        steps.Insert(0, new MvxSourceStep(member.Member));
                        expression = member.Expression;
                        break;
                    case MethodCallExpression call when call.Method.Name == "get_Item" && call.Object != null:
                        var arguments = call.Arguments.Count == 0 ? null : new object[call.Arguments.Count];
                        for (var i = 0; i < call.Arguments.Count; i++)
                        {
                            // Each argument is compiled and run once, here, so vm => vm.Items[i]
                            // stores the value i had at parse time; later changes to i do not move
                            // the binding.
                            arguments[i] = Expression.Lambda(call.Arguments[i]).Compile().DynamicInvoke();
                        }

                        steps.Insert(0, new MvxSourceStep(IndexerOf(call.Method), arguments));
                        expression = call.Object;
                        break;
                    default:
                        throw new ArgumentException("A binding's source path takes members and indexers only: " + lambda, nameof(lambda));
                }
            }

            return new MvxSourcePath(steps);
        }

        #endregion

        private static PropertyInfo IndexerOf(MethodInfo getter)
        {
            // GetProperties returns public properties only, so the getter of a non-public indexer
            // ends in the exception below.
            foreach (var property in getter.DeclaringType.GetProperties())
            {
                if (property.GetMethod == getter)
                {
                    return property;
                }
            }

            throw new ArgumentException("No indexer has the getter " + getter, nameof(getter));
        }
    }
}
