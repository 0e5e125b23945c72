/*
 * Edits a drawing's text and reports its validity through an Errors dictionary with a single entry
 * keyed by the Value property name. A real change re-validates the text and notifies the view, and
 * only text that passes goes on to the owner's callback.
 */
using System;
using System.Collections.Generic;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// The text of a drawing, at most <see cref="MaxLength"/> characters. An empty text is shown
    /// as an error and not handed to the drawing.
    /// </summary>
    public sealed class TextParameterViewModel : ViewModel, IParameterViewModel, IViewModelWithValidation
    {
        #region Fields

        private readonly Action<string> _setText;
        private string _value;

        #endregion

        public TextParameterViewModel(string text, int maxLength, Action<string> setText)
        {
            // The initial text is not validated, so Errors starts clear even when the text is
            // empty.
            _value = text;
            MaxLength = maxLength;
            _setText = setText;
        }

        #region Properties

        /// <summary>
        /// The key exists from the start with a null message, so lookups by nameof(Value) never
        /// miss, and null means no error.
        /// </summary>
        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(Value), null } };

        public int MaxLength { get; }

        public string Value
        {
            get => _value;
            set
            {
                // An unchanged value returns here, so neither validation nor the callback runs
                // again.
                if (!SetProperty(ref _value, value))
                {
                    return;
                }

                // Whitespace-only text counts as empty too, so "   " sets the error and is kept
                // from the drawing.
                Errors[nameof(Value)] = string.IsNullOrWhiteSpace(value) ? MobileStrings.DrawingTextIsEmpty : null;
                // The dictionary changes in place, so its change is raised by name for bindings to
                // read it again.
                RaisePropertyChanged(nameof(Errors));
                if (Errors[nameof(Value)] == null)
                {
                    _setText(value);
                }
            }
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
