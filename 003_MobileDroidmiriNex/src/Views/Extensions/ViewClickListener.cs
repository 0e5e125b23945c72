/*
 * Links a view's Click event to a command for as long as the listener lives. The handler runs the
 * command only when CanExecute returns true. Dispose unsubscribes from Click.
 */
using System;
using Android.Views;
using Core.Binding.Core;
using Common.Domain.TestInstrumentation;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public class ViewClickListener : MemoryTrackingObject, IDisposable
	{
		private readonly IMobileCommand _command;
		private readonly View _view;

		/// <summary>
		/// Subscription starts in the constructor, so each instance must be disposed to detach its
		/// handler.
		/// </summary>
		public ViewClickListener(View view, IMobileCommand command)
		{
			_view = view;
			_command = command;
			
			_view.Click += OnClick;
		}

		private void OnClick(object sender, EventArgs eventArgs)
		{
			if (!_command.CanExecute())
			{
				return;
			}

			_command.Execute();
		}

		public void Dispose()
		{
			_view.Click -= OnClick;
		}
	}
}
