/*
 * Generic visibility converter built from a predicate the caller supplies; there is no shared
 * Instance, so each use constructs its own converter.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class VisibilityExpressionConverter<TSourceProperty>
		: ValueConverter<TSourceProperty, ViewStates>
	{
		private readonly Func<TSourceProperty, bool> _convertExpression;

		public VisibilityExpressionConverter(Func<TSourceProperty, bool> convertExpression)
		{
			_convertExpression = convertExpression;
		}

		protected override ViewStates TypedConvert(TSourceProperty value, object parameter)
		{
			// The ToViewState extension turns the predicate's bool into a view state, and the
			// binding parameter is ignored.
			return _convertExpression(value)
				.ToViewState();
		}
	}
}
