/*
 * A numeric input with decrement and increment buttons, a hint, an error line and a themed card
 * background. The typed text is the only store of the value: Value parses it on every read, and
 * SetValueWithValidation clamps incoming values into MinValue..MaxValue before writing them back.
 * Each button has a TapAndHoldTriggerBehavior, created on attach and disposed on detach. While a
 * button is held, repeated triggers move the value by CurrentStep. On release the counters reset,
 * and a short tap moves the value by one StepSize. Hint colour, button dimming and the
 * decimal-places filter are recomputed whenever the state they depend on changes.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Common.Domain.Symbols;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.ViewModels.Extensions;
using System;
using System.Linq;
using DecoratedEditText = Mobile.Droid.miriNex.Views.Controls.DecoratedEditText;

// ReSharper disable once CheckNamespace
namespace Mobile.Droid.miriNex.Views.Controls
{
    [Android.Runtime.Register("mirinex.MaterialIncrementableNumericControl")]
    public sealed partial class MaterialIncrementableNumericControl : FrameLayout, IEnableControl
    {
        /// <summary>
        /// Alpha the decrement button has in the layout. The dimmed state is derived from it, so
        /// dimming never compounds.
        /// </summary>
        private readonly float _decrementOriginalAlpha;
        /// <summary>
        /// Time passed to both tap-and-hold behaviours as the interval between repeated triggers
        /// while a button is held.
        /// </summary>
        private readonly TimeSpan _delayBetweenTriggers = 200.Milliseconds();
        private readonly TimeSpan _idleTime = 1.Seconds();
        private readonly float _incrementOriginalAlpha;

        private Color _activeHintColor;

        private decimal _maxValue = decimal.MaxValue;
        private int? _maxDigitsAfterDot;
        private decimal _minValue = decimal.MinValue;
        private TapAndHoldTriggerBehavior _decrementTapAndHoldTriggerBehavior;
        private Color _defaultHintColor;
        private string _error;
        private TapAndHoldTriggerBehavior _incrementTapAndHoldTriggerBehavior;
        private bool _isCurrentStepOverflow;
        private bool _isValueOverflow;
        private ILtrControlsGravityService _ltrControlsGravityService;
        private Color _textColor;
        /// <summary>
        /// Number of triggers since the last button release. While it is above zero, text-change
        /// validation is skipped.
        /// </summary>
        private int _triggerCount;

        private decimal? _defaultValue;

        /// <summary>
        /// The order matters here: the layout is inflated first, the original button alphas are
        /// captured before anything can dim them, and the colours are set last so each setter
        /// repaints the hint.
        /// </summary>
        public MaterialIncrementableNumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).NotNull().Inflate(Resource.Layout.view_control_material_incrementable_numeric, this, true);

            EditText.InputType = InputTypes;

            EditText.TextDirection = TextDirection.Ltr;
            EditText.TextHorizontalGravity = GravityService.GravityStart;

            EditText.RemoveEditTextUnderline();
            EditText.FocusChanged += OnDecoratedEditTextFocusChanged;
            Click += OnClick;

            // Sets the initial Selected state, because the FocusChanged handler only fires on
            // later changes.
            OnDecoratedEditTextFocusChanged(EditText.IsFocused);

            _decrementOriginalAlpha = DecrementButton.Alpha;
            _incrementOriginalAlpha = IncrementButton.Alpha;

            // Installs the decimal filter, if one is configured, and reformats the current text.
            // TextChanged is not subscribed yet, so this raises no ValueChanged.
            ApplyFilters();

            DefaultHintColor = Resource.Color.text_secondary.ColorFromResourceId();
            ActiveHintColor = Resource.Color.button_primary.ColorFromResourceId();
            TextColor = Resource.Color.text_primary.ColorFromResourceId();

            SetTheme(Theme.Dark);
        }

        /// <summary>
        /// Resolved on first use and cached, so the constructor's first access triggers the single
        /// lookup.
        /// </summary>
        private ILtrControlsGravityService GravityService =>
            _ltrControlsGravityService ?? (_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>());

        /// <summary>
        /// Changing a bound re-dims the buttons but does not re-clamp the value already shown.
        /// </summary>
        public decimal MaxValue
        {
            get => _maxValue;
            [UsedImplicitly]
            set
            {
                _maxValue = value;
                UpdateButtonsTransparency();
            }
        }
        public decimal MinValue
        {
            get => _minValue;
            [UsedImplicitly]
            set
            {
                _minValue = value;
                UpdateButtonsTransparency();
            }
        }
        /// <summary>
        /// Value written to the field when the error text is tapped while the inner edit text has
        /// its error enabled. It is unused when null.
        /// </summary>
        public decimal? DefaultValue
        {
            get => _defaultValue;
            [UsedImplicitly]
            set => _defaultValue = value;
        }
        public decimal Value
        {
            // Read from the text every time, so typed input and programmatic values go through the
            // same path.
            get => EditText.Text.ParseDecimalOrDefault();
            // Always rewrites the text, clamped to the bounds. For example, with Min 0, Max 10 and
            // value 12, the field shows 10 and ValueChanged fires.
            set => SetValueWithValidation(value, true);
        }
        /// <summary>
        /// Amount that a short tap adds or subtracts, and the step that hold triggering restarts
        /// from after each release.
        /// </summary>
        public decimal StepSize { get; set; } = 1;
        public string Hint
        {
            get => HintTextView.Text;
            set
            {
                HintTextView.Text = value;
                UpdateHintColor();
            }
        }
        public Color TextColor
        {
            get => _textColor;
            set
            {
                // Skipping an equal colour avoids re-tinting the text and both button icons.
                if (value == _textColor)
                {
                    return;
                }

                _textColor = value;
                EditText.EditText.SetTextColor(value);
                IncrementButton.SetColorFilter(value);
                DecrementButton.SetColorFilter(value);
            }
        }
        public Color ActiveHintColor
        {
            get => _activeHintColor;
            set
            {
                _activeHintColor = value;
                UpdateHintColor();
            }
        }
        public Color DefaultHintColor
        {
            get => _defaultHintColor;
            set
            {
                _defaultHintColor = value;
                UpdateHintColor();
            }
        }

        [UsedImplicitly]
        public string Error
        {
            get => _error;
            set
            {
                _error = value;
                ErrorTextView.Text = value;

                // A whitespace-only error counts as no error for the underline and visibility, and
                // the text view still receives it.
                bool hasError = !string.IsNullOrWhiteSpace(value);
                ErrorUnderlineView.Visibility = hasError.ToViewState();
                ErrorTextView.Visibility = hasError.ToVisibleOrInvisible();

                UpdateHintColor();
            }
        }

        public int? MaxDigitsAfterDot
        {
            // Read back from the installed DecimalInputFilter, so it is null whenever no filter is
            // set.
            get => EditText.EditText.GetFilters().NotNull().OfType<DecimalInputFilter>().SingleOrDefault()?.MaxDigitsAfterDot;
            [UsedImplicitly]
            set
            {
                // Null is ignored, so once a digit limit is set it cannot be removed through this
                // property.
                if (!value.HasValue)
                {
                    return;
                }
                _maxDigitsAfterDot = value;
                ApplyFilters();
            }
        }

        private static InputTypes InputTypes => Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;

        /// <summary>
        /// Step used by hold triggers. It is reset to StepSize on every button release.
        /// </summary>
        private decimal CurrentStep { get; set; }

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                base.Selected = value;
                UpdateHintColor();
            }
        }
        /// <summary>
        /// Enabled is stored on the inner edit text, and the buttons follow it. A disabled field is
        /// drawn at 0.4 alpha.
        /// </summary>
        public override bool Enabled
        {
            get => EditText.Enabled;
            set
            {
                EditText.Enabled = value;
                EditText.Alpha = value ? 1 : 0.4f;
                DecrementButton.Enabled = value;
                IncrementButton.Enabled = value;
                UpdateButtonsTransparency();
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            EditText.SetFocusAndShowKeyboard();
        }

        /// <summary>
        /// Priority is error colour, then the active colour when Selected, then the default colour.
        /// So an error stays red even while the field is focused.
        /// </summary>
        private void UpdateHintColor()
        {
            var context = Context;
            if (context is null)
            {
                return;
            }

            Color focusedHintColor = _activeHintColor;
            Color notFocusedHintColor = _defaultHintColor;
            Color errorColor = context.GetErrorColorDependingOnApi();
            HintTextView.SetTextColor(_error.HasChars() ? errorColor : Selected ? focusedHintColor : notFocusedHintColor);
        }
        public void SetTheme(Theme value)
        {
            ConstraintLayout.SetBackgroundResource(value == Theme.Dark
                ? Resource.Drawable.shape_rect_background_card_dark
                : Resource.Drawable.shape_rect_background_card_light);
        }

        /// <summary>
        /// Focus on the inner edit text drives Selected, which in turn repaints the hint.
        /// </summary>
        private void OnDecoratedEditTextFocusChanged(bool isFocused)
        {
            Selected = isFocused;
        }
        /// <summary>
        /// Clamping only applies when the minimum is strictly below the maximum. With equal or
        /// inverted bounds, any value passes.
        /// </summary>
        private bool IsMaxMinValid()
        {
            return _minValue < _maxValue;
        }
        /// <summary>
        /// When updateEditText is false, because the user typed the value, the text is rewritten
        /// only if it falls outside the bounds. ValueChanged is raised in every case, even for an
        /// unchanged value.
        /// </summary>
        private void SetValueWithValidation(decimal value, bool updateEditText)
        {
            if (IsMaxMinValid() && value < MinValue)
            {
                UpdateEditTextValue(MinValue);
            }
            else if (IsMaxMinValid() && MaxValue < value)
            {
                UpdateEditTextValue(MaxValue);
            }
            else if (updateEditText)
            {
                UpdateEditTextValue(value);
            }

            UpdateButtonsTransparency();
            ValueChanged.Raise(this);
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        private string ValueToString(decimal value)
        {
            // Uses the digit limit from the current filter, or -1 when there is none.
            return new DigitsInfo(MaxDigitsAfterDot ?? -1, 0).FormatPrice(value);
        }
        private void UpdateEditTextValue(decimal value)
        {
            string displayValue = ValueToString(value);
            // Leaving identical text alone avoids an extra TextChanged and another validation
            // pass.
            if (displayValue == EditText.Text)
            {
                return;
            }

            EditText.Text = displayValue;
        }

        private void OnEditTextErrorTextClicked()
        {
            if (EditText.ErrorEnabled)
            {
                if (DefaultValue.HasValue)
                {
                    Value = DefaultValue.Value;
                }
            }
        }

        private void OnIncrementTriggered()
        {
            OnTriggered(1);
        }
        private void OnDecrementTriggered()
        {
            OnTriggered(-1);
        }
        /// <summary>
        /// The sign picks the direction. The step may be adjusted first, and the result is then
        /// written through the clamping Value setter.
        /// </summary>
        private void OnTriggered(int sign)
        {
            // After an overflow, further triggers of this hold do nothing until the button is
            // released.
            if (_isValueOverflow)
            {
                return;
            }

            _triggerCount++;

            UpdateCurrentStepIfNeeded();
            try
            {
                // The sum is computed before clamping, so an OverflowException can only occur when
                // a bound lies near the decimal range limit, such as the default MaxValue.
                Value += sign * CurrentStep;
            }
            catch (OverflowException)
            {
                _isValueOverflow = true;
            }
        }
        /// <summary>
        /// Single-step change for a short tap. An overflowing sum is dropped and the value stays as
        /// it is.
        /// </summary>
        private void TryIncrement()
        {
            try
            {
                Value += StepSize;
            }
            catch (OverflowException)
            {
            }
        }
        private void TryDecrement()
        {
            try
            {
                Value -= StepSize;
            }
            catch (OverflowException)
            {
            }
        }

        /// <summary>
        /// The behaviours and handlers are created on every attach. OnDetachedFromWindow removes
        /// each one, so reattaching never doubles a subscription.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _decrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(DecrementButton, _delayBetweenTriggers);
            _incrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(IncrementButton, _delayBetweenTriggers);

            _decrementTapAndHoldTriggerBehavior.Triggered += OnDecrementTriggered;
            _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnDecrementButtonUpTriggered;
            _incrementTapAndHoldTriggerBehavior.Triggered += OnIncrementTriggered;
            _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnIncrementButtonUpTriggered;
            EditText.TextChanged += OnEditTextChanged;

            EditText.OnErrorTextClicked += OnEditTextErrorTextClicked;
        }

        /// <summary>
        /// Resets the hold state so the next press starts from StepSize, with no trigger count and
        /// no overflow flags.
        /// </summary>
        private void ResetAfterButtonUpTriggered()
        {
            _triggerCount = 0;
            CurrentStep = StepSize;
            _isValueOverflow = false;
            _isCurrentStepOverflow = false;
        }
        /// <summary>
        /// A long tap already applied its changes through the triggers, so only a short tap adds
        /// one step here.
        /// </summary>
        private void OnIncrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            if (!isLongTap)
            {
                TryIncrement();
            }
        }
        private void OnDecrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            if (!isLongTap)
            {
                TryDecrement();
            }
        }

        /// <summary>
        /// While a hold is in progress, the trigger path has already validated the value, so the
        /// echoed text change is ignored.
        /// </summary>
        private void OnEditTextChanged(object sender, EventArgs e)
        {
            if (_triggerCount > 0)
            {
                return;
            }
            // An empty field is left empty instead of being snapped to a parsed default or
            // clamped.
            if (EditText.Text == "")
            {
                return;
            }
            SetValueWithValidation(Value, false);
        }

        /// <summary>
        /// A button is dimmed to a quarter of its original alpha at its bound or when the control
        /// is disabled. For example, alpha 1 becomes 0.25 once Value reaches MaxValue.
        /// </summary>
        private void UpdateButtonsTransparency()
        {
            DecrementButton.Alpha = Value <= MinValue || !Enabled ? _decrementOriginalAlpha / 4 : _decrementOriginalAlpha;
            IncrementButton.Alpha = Value >= MaxValue || !Enabled ? _incrementOriginalAlpha / 4 : _incrementOriginalAlpha;
        }
        /// <summary>
        /// Replaces every filter on the edit text, then reformats the current value to the new
        /// number of decimal places.
        /// </summary>
        private void ApplyFilters()
        {
            if (_maxDigitsAfterDot.HasValue)
            {
                EditText.SetFilters(new IInputFilter[] { new DecimalInputFilter(_maxDigitsAfterDot.Value) });
            }
            else
            {
                EditText.SetFilters(Array.Empty<IInputFilter>());
            }
            UpdateEditTextValue(Value);
        }

        /// <summary>
        /// The behaviours are unsubscribed and disposed before the base detach, and the fields are
        /// nulled, so a later attach builds fresh ones.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            if (_decrementTapAndHoldTriggerBehavior is not null)
            {
                _decrementTapAndHoldTriggerBehavior.Triggered -= OnDecrementTriggered;
                _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnDecrementButtonUpTriggered;
                _decrementTapAndHoldTriggerBehavior.Dispose();
                _decrementTapAndHoldTriggerBehavior = null;
            }

            if (_incrementTapAndHoldTriggerBehavior is not null)
            {
                _incrementTapAndHoldTriggerBehavior.Triggered -= OnIncrementTriggered;
                _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnIncrementButtonUpTriggered;
                _incrementTapAndHoldTriggerBehavior.Dispose();
                _incrementTapAndHoldTriggerBehavior = null;
            }

            EditText.TextChanged -= OnEditTextChanged;
            EditText.OnErrorTextClicked -= OnEditTextErrorTextClicked;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Each of these child-view properties does a FindViewById lookup on every access.
        /// </summary>
        private DecoratedEditText EditText => FindViewById<DecoratedEditText>(Resource.Id.controlEditText);
        private ImageButton DecrementButton => FindViewById<ImageButton>(Resource.Id.controlDecrementButton);
        private ImageButton IncrementButton => FindViewById<ImageButton>(Resource.Id.controlIncrementButton);
        private ConstraintLayout ConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.mainConstraintLayout);
        private TextView ErrorTextView => FindViewById<TextView>(Resource.Id.controlErrorTextView);
        private TextView HintTextView => FindViewById<TextView>(Resource.Id.controlHintTextView);
        private View ErrorUnderlineView => FindViewById<View>(Resource.Id.controlErrorUnderlineView);
    }
}
