/*
 * Extension methods on the fluent binding set that wire Android views and custom controls to
 * view-model properties and IMobileCommand commands. Each helper starts one or more descriptions
 * with set.Bind(target), picks the target by property name, property expression or a
 * ForTargetBindingFactory lambda that builds a target binding around the view, then adds a source,
 * converter, fallback and mode. The helpers return the same set, so calls chain, and several build
 * on BindOneWay or the BindProperty overloads. The validation helpers key view-model Errors by a
 * property name, either given or read from the value expression, and feed that error string to
 * Error, ErrorEnabled or both.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq.Expressions;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Com.Airbnb.Lottie;
using Common.Domain.Broker;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Target;
using Core.Binding.Combiners;
using Core.Binding.Converters;
using Core.Binding.Core;
using Core.Framework.Extension.Helpers;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Instrumentation.Collections;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using Mobile.ViewModels.Validation;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using AndroidX.DrawerLayout.Widget;
using Mobile.Droid.miriNex.Views.Chart;
using Button = Google.Android.Material.Button.MaterialButton;
using Color = Core.Framework.Extension.System.Color;
using Android.Webkit;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Every public method takes the fluent set as its this argument, adds its descriptions to it
    /// and hands the same set back, so view setup can chain calls such as
    /// set.BindText(...).BindVisibility(...); none keeps state between calls.
    /// </summary>
    public static class BindingSetExtensions
    {
        /// <summary>
        /// Binds a view to a command through ClickAndEnabilityBinding; only the command expression
        /// is given, and no mode, converter or fallback is set, so those stay at the set's
        /// defaults.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClickAndEnability<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, View target, Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ClickAndEnabilityBinding(v))
                .To(sourceCommand);

            return set;
        }

        /// <summary>
        /// Sets a bindable control's DataContext from a view-model property; the constraint
        /// TDataContext : TControlDataContext lets a more specific view-model type feed a control
        /// whose context type is a base class or interface.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TOwningTarget, TSource, TDataContext, TControlDataContext>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            IBindable<TControlDataContext> target,
            Expression<Func<TSource, TDataContext>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TDataContext : TControlDataContext
            where TControlDataContext : class, INotifyPropertyChanged
        {
            // Of all the helpers here, only this one rejects a null target itself, throwing
            // ArgumentNullException with the parameter name.
            if (target is null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            _ = set.Bind(target)
                .For(v => v.DataContext)
                .To(source);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIconResource<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Button target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, int> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // The description is kept in a variable because the converter is optional and is added
            // only when one is passed.
            var description = set.Bind(target)
                .ForTargetBindingFactory(v => new MaterialButtonIconResourceBinding(v))
                .To(sourceProperty);

            // With a null converter the TSourceProperty value goes to
            // MaterialButtonIconResourceBinding unconverted, so it must already be usable as an
            // int resource id.
            if (converter != null)
                description = description.WithConversion(converter);

            // One-way in every case: the icon follows the view model and never writes back.
            description.Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Feeds a byte[] view-model property to an ImageView through
        /// ImageViewFromByteArrayBinding, one-way, with no converter.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageFromByteArray<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, byte[]>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView

        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ImageViewFromByteArrayBinding(v))
                .To(sourceProperty)
                .Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Generic one-way binding that runs a caller-supplied setter with the view and each new
        /// source value, for view properties that have no dedicated binding; e.g. BindOneWay(bar,
        /// (v, value) =&gt; v.Max = value, vm =&gt; vm.Max) sets bar.Max whenever vm.Max changes.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Action<TChildTarget, TValue> action,
            Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, Android.Runtime.IJavaObject
        {
            // The factory lambda captures action, so every AndroidOneWayActionBinding it builds
            // calls the same setter for this target.
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TValue>(v, action))
                .To(source)
                .OneWay();

            return set;
        }

        /// <summary>
        /// Like BindOneWay, but the value passed to the setter is computed by combiner from two
        /// source expressions instead of read from one property.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayCombining<TOwningTarget, TSource, TChildTarget, TSourceProperty1, TSourceProperty2, TTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Action<TChildTarget, TTarget> action,
            ValueCombiner<TSourceProperty1, TSourceProperty2, TTarget> combiner,
            Expression<Func<TSource, TSourceProperty1>> sourceExpression1,
            Expression<Func<TSource, TSourceProperty2>> sourceExpression2)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, Android.Runtime.IJavaObject
        {
            // default(TTarget) is given as the fallback, for example null for a reference type or
            // 0 for an int, so the setter gets that value when the combined value cannot be
            // produced.
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TTarget>(v, action))
                .ByCombining(combiner, sourceExpression1, sourceExpression2)
                .WithFallback(default(TTarget))
                .OneWay();

            return set;
        }

        /// <summary>
        /// Two descriptions on one SeekBar: Max follows maxValueSourceExpression one-way, and
        /// progress follows valueSourceExpression two-way, so dragging the bar writes the new
        /// progress back to the view model.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProgressBarValue<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            SeekBar target,
            Expression<Func<TSource, int>> valueSourceExpression,
            Expression<Func<TSource, int>> maxValueSourceExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Max is registered before progress; Android clamps progress to the bar's current max,
            // so this order matters wherever bindings are applied in registration order.
            // BindOneWay returns the set, so .Bind(target) starts a second, separate description.
            _ = set.BindOneWay(target, (v, value) => v.Max = value, maxValueSourceExpression)
                .Bind(target)
                .ForTargetBindingFactory(v => new SeekBarProgressTargetBinding(v))
                .To(valueSourceExpression)
                .TwoWay();

            return set;
        }

        /// <summary>
        /// Same shape as BindClickAndEnability, but the target binding is
        /// SkipQuickClickCommandAndEnabilityBinding, and TChildTarget keeps the caller's concrete
        /// view type.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClickAndEnabilityIgnoreQuickClick<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new SkipQuickClickCommandAndEnabilityBinding(v))
                .To(sourceCommand);

            return set;
        }

        /// <summary>
        /// Binds only the click to the command through ClickBinding; unlike BindClickAndEnability
        /// no enability binding is involved.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClick<TOwningTarget, TSource>(
          this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, View target,
          Expression<Func<TSource, IMobileCommand>> sourceCommand)
          where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ClickBinding(v))
                .To(sourceCommand);

            return set;
        }

        /// <summary>
        /// Binds the command through MvxViewLongClickBinding; mode and converter are left unset.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindLongClick<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new MvxViewLongClickBinding(v))
                .To(sourceCommand);

            return set;
        }

        /// <summary>
        /// Binds a TextInputLayout's text to a view-model property and its error display to that
        /// property's entry in vm.Errors, so the two cannot drift to different keys.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputLayout target,
            Expression<Func<TSource, TSourceProperty>> textSource,
            ValueConverter<TSourceProperty, string> converter = null,
            object converterParameter = null,
            bool isErrorMessageHidden = false,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The key comes from textSource itself; e.g. if the helper yields "Amount" for vm =>
            // vm.Amount, the error source reads vm.Errors["Amount"].
            var propertyName = PropertyChangedHelper.GetPropertyName(textSource);

            // propertyName is captured into the expression tree, so the lambda always reads the
            // entry under the key fixed here.
            Expression<Func<TSource, string>> errorSource = vm
                => vm.Errors[propertyName];

            // bindMode is given both to TextInputLayoutTextTwoWayBinding and to the description,
            // so both see the same mode.
            var bindingDescription = set.Bind(target)
                .ForTargetBindingFactory(v => new TextInputLayoutTextTwoWayBinding(v, bindMode))
                .Mode(bindMode)
                .To(textSource);

            // The converter is optional; converterParameter is only used when a converter is
            // present and is ignored otherwise.
            if (converter != null)
                bindingDescription.WithConversion(converter, converterParameter);

            // ErrorEnabled is always bound one-way from the same error string through
            // NullOrEmptyStringToFalseOtherwiseToTrueConverter, whatever bindMode the text uses.
            _ = set.BindProperty(target, v => v.ErrorEnabled, errorSource, NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, bindMode: BindingMode.OneWay);

            // With isErrorMessageHidden set, ErrorEnabled is still bound but the Error text is
            // not, so the error message text is never set from the view model.
            if (!isErrorMessageHidden)
            {
                _ = set.BindProperty(target, v => v.Error, errorSource, bindMode: BindingMode.OneWay);
            }

            return set;
        }

        /// <summary>
        /// Spinner variant of BindTextWithValidation: the caller supplies errorSource instead of
        /// having it derived from the text expression, and all three parts go through the
        /// property-expression BindProperty overload.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            SizeEditableBindableSpinner target,
            Expression<Func<TSource, TSourceProperty>> textSource,
            Expression<Func<TSource, string>> errorSource,
            ValueConverter<TSourceProperty, string> converter = null,
            object converterParameter = null,
            bool isErrorMessageHidden = false,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // Resolves to the BindProperty overload that takes a ValueConverter<TSourceProperty,
            // string>; a null converter there means no conversion is added.
            _ = set.BindProperty(target, v => v.Text, textSource, converter, converterParameter, bindMode);

            // ErrorEnabled and Error are one-way and read the same errorSource, so one view-model
            // string drives both.
            _ = set.BindProperty(target, v => v.ErrorEnabled, errorSource, NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, bindMode: BindingMode.OneWay);

            if (!isErrorMessageHidden)
            {
                _ = set.BindProperty(target, v => v.Error, errorSource, bindMode: BindingMode.OneWay);
            }

            return set;
        }

        /// <summary>
        /// Untyped variant for any class target: properties are named by string ("Text",
        /// "ErrorEnabled", "Error"), so a misspelt or missing property is not caught at compile
        /// time, and TSource need not implement IViewModelWithValidation.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidationInSpecificViewModel<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> textSource,
            Expression<Func<TSource, string>> errorSource,
            ValueConverter<TSourceProperty, string> converter = null,
            object converterParameter = null,
            bool isErrorMessageHidden = false,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            // These calls use the string-named BindProperty; the null argument before bindMode is
            // the fallback, which that overload skips when null.
            BindProperty(set, target, "Text", textSource, converter, converterParameter, null, bindMode);

            // ErrorEnabled is one-way and converted by
            // NullOrEmptyStringToFalseOtherwiseToTrueConverter, as in the typed overloads.
            BindProperty(set, target, "ErrorEnabled", errorSource, NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, null, null, BindingMode.OneWay);

            if (!isErrorMessageHidden)
            {
                // Skipped when isErrorMessageHidden is true, so only ErrorEnabled follows
                // errorSource then.
                BindProperty(set, target, "Error", errorSource, null, null, null, BindingMode.OneWay);
            }

            return set;
        }

        /// <summary>
        /// Binds a TextView's text straight to a string property through
        /// MvxTextViewTextTargetBinding, with no converter or fallback; the mode is the caller's
        /// bindMode.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TextView target,
            Expression<Func<TSource, string>> sourceExpression,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(sourceExpression)
                .Mode(bindMode);

            return set;
        }

        /// <summary>
        /// Text binding through a ValueConverter to string; the converter here is required.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TextView target,
            Expression<Func<TSource, TSourceProperty>> sourceText,
            ValueConverter<TSourceProperty, string> converter,
            object converterParameter = null,
            string fallback = null,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // WithFallback is called even when fallback is null, unlike the string BindProperty
            // overload, which skips a null fallback.
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(sourceText)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode)
                .WithFallback(fallback);

            return set;
        }

        /// <summary>
        /// Like the plain BindText, but the target binding is TextViewTextWithLinksBinding, chosen
        /// for string content that carries links.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithLinks<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TextView target,
            Expression<Func<TSource, string>> sourceText,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextWithLinksBinding(v))
                .To(sourceText)
                .Mode(bindMode);

            return set;
        }


        /// <summary>
        /// Binds the IsSelected property declared on SelectableTradeButton, converting the source
        /// value to bool with the required converter.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIsSelected<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceExpression,
            ValueConverter<TSourceProperty, bool> converter,
            BindingMode bindingMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : SelectableTradeButton
        {
            // The target lambda btn => btn.IsSelected is built by hand over TChildTarget; this
            // parameter is its btn.
            var btnViewProperty = Expression.Parameter(typeof(TChildTarget), "btn");

            // GetMethod finds SelectableTradeButton's IsSelected getter with no parameters, and
            // Expression.Property over that accessor gives the same member access as writing
            // btn.IsSelected; if no such getter existed, GetMethod would return null and
            // Expression.Property would throw.
            _ = set.Bind(target)
                .For(Expression.Lambda<Func<TChildTarget, bool>>(Expression.Property(btnViewProperty, typeof(SelectableTradeButton).GetMethod("get_IsSelected", new Type[] { })), btnViewProperty))
                .To(sourceExpression)
                .Mode(bindingMode)
                .WithConversion(converter);

            return set;
        }


        /// <summary>
        /// Text binding whose conversion is a plain Func, wrapped in ExpressionConverter so no
        /// converter class is needed; e.g. convertExpression x =&gt; x.ToString("N2") turns 1.5m
        /// into "1.50".
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceText,
            Func<TSourceProperty, TChildTargetProperty> convertExpression,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(sourceText).WithConversion(new ExpressionConverter<TSourceProperty, TChildTargetProperty>(convertExpression))
                .Mode(bindMode);

            return set;
        }

        /// <summary>
        /// Binds a bool source to a TextView through TrueToBoldBinding; no mode is set.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTrueToBold<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, bool>> sourceText)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new TrueToBoldBinding(v))
                .To(sourceText);

            return set;
        }

        /// <summary>
        /// Binds the Enabled member of an IEnableControl by name through the string BindProperty
        /// overload, with no converter or fallback.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindEnability<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            IEnableControl target, Expression<Func<TSource, bool>> sourceValue,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // nameof keeps the string in step with IEnableControl.Enabled if that member is
            // renamed.
            return set.BindProperty(target, nameof(IEnableControl.Enabled), sourceValue, bindMode: bindMode);
        }

        /// <summary>
        /// Feeds a UIThreadCollection of hyperlink view models to a TextView through
        /// HyperlinkUIThreadCollectionBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHyperlinks<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TextView target,
            Expression<Func<TSource, UIThreadCollection<IHyperlinkViewModel>>> sourceExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
             .ForTargetBindingFactory(v => new HyperlinkUIThreadCollectionBinding(v))
             .To(sourceExpression);

            return set;
        }
        /// <summary>
        /// Checked-state binding for any CompoundButton subtype;
        /// MvxCompoundButtonCheckedTargetBinding2 is made for the concrete TChildTarget, and an
        /// optional bool-to-bool converter can sit between source and view.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindChecked<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, bool>> sourceProperty,
            BindingMode bindMode = BindingMode.Default,
            ValueConverter<bool, bool> converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : CompoundButton
        {
            var description = set.Bind(target)
                .ForTargetBindingFactory(v => new MvxCompoundButtonCheckedTargetBinding2<TChildTarget>(v))
                .To(sourceProperty);

            // Without a converter the bool goes to the button unchanged.
            if (converter != null)
                description.WithConversion(converter);

            // The mode is set last, after the optional conversion, and defaults to
            // BindingMode.Default.
            description.Mode(bindMode);

            return set;
        }

        /// <summary>
        /// Binds the State member of an IndeterminateCheckBox by name to a nullable bool, so the
        /// source may be true, false or null.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindChecked<TOwningTarget, TSource>(
             this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, IndeterminateCheckBox target,
             Expression<Func<TSource, bool?>> sourceProperty,
             BindingMode bindMode = BindingMode.Default)
             where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindProperty(target, nameof(IndeterminateCheckBox.State), sourceProperty, bindMode: bindMode);
        }

        /// <summary>
        /// Always two-way: the converter maps the source to IsHighlightingRightOption, and a change
        /// from the switch is written back through the same converter.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTwoSideSwitch<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
             this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
             Expression<Func<TSource, TSourceProperty>> isHighlightingRightOptionSource,
             ValueConverter<TSourceProperty, bool> converter)
             where TOwningTarget : class, IMvxBindingContextOwner
             where TChildTarget : TwoSideSwitch
        {
            return set.BindProperty(target, v => v.IsHighlightingRightOption, isHighlightingRightOptionSource, converter, bindMode: BindingMode.TwoWay);
        }

        /// <summary>
        /// Binds ItemsSource of a DecoratedRecyclerViewBase; the overload used has no converter, so
        /// the source is typed as IEnumerable to match the target property.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindItemsSource<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            DecoratedRecyclerViewBase target,
            Expression<Func<TSource, IEnumerable>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindProperty(target, v => v.ItemsSource, source);
        }

        /// <summary>
        /// Hands a command to ScrolledToBottomBinding for a DecoratedRecyclerView; no mode is set.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindScrolledToBottom<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            DecoratedRecyclerView target,
            Expression<Func<TSource, IMobileCommand>> sourceExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ScrolledToBottomBinding(v))
                .To(sourceExpression);

            return set;
        }

        /// <summary>
        /// Footer and header contexts are bound by name with nameof, from any
        /// INotifyPropertyChanged source, for DecoratedRecyclerViewBase or a subclass.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindFooterContext<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, INotifyPropertyChanged>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerViewBase
        {
            return set.BindProperty(target, nameof(DecoratedRecyclerViewBase.FooterDataContext), source);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHeaderContext<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, INotifyPropertyChanged>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerViewBase
        {
            return set.BindProperty(target, nameof(DecoratedRecyclerViewBase.HeaderDataContext), source);
        }

        /// <summary>
        /// The adapter property is named by a plain string, not nameof, so a rename of
        /// ExpandableCollectionAdapter would only show at runtime.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindExpandableItemsSource<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            DecoratedExpandableRecyclerView target,
            Expression<Func<TSource, IExpandableCollectionAdapter>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindProperty(target, "ExpandableCollectionAdapter", source);
        }


        /// <summary>
        /// Core string-named binding: the target member is chosen by propertyName, and converter,
        /// converterParameter and fallback are each optional; most untyped helpers here end up in
        /// this overload.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            string propertyName,
            Expression<Func<TSource, TSourceProperty>> source,
            IValueConverter converter = null,
            object converterParameter = null,
            object fallback = null,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            // The mode is always set, even to BindingMode.Default, before the optional steps
            // below.
            var fluentBindingDescription = set.Bind(target)
                .For(propertyName)
                .To(source)
                .Mode(bindMode);

            // converterParameter is passed on only together with a converter; with no converter it
            // is dropped.
            if (converter != null)
                fluentBindingDescription.WithConversion(converter, converterParameter);

            // A null fallback is skipped, so null can never be set as an explicit fallback through
            // this overload.
            if (fallback != null)
                fluentBindingDescription.WithFallback(fallback);

            return set;
        }

        /// <summary>
        /// One-way binding of a string-named target property to a value combined from two sources;
        /// the mode is set before ByCombining adds the sources.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindManyProperties<TOwningTarget, TSource, TChildTarget, TSourceProperty1, TSourceProperty2, TChildTargetProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            string propertyName, ValueCombiner<TSourceProperty1, TSourceProperty2, TChildTargetProperty> combiner,
            Expression<Func<TSource, TSourceProperty1>> sourceExpression1, Expression<Func<TSource, TSourceProperty2>> sourceExpression2)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            _ = set.Bind(target)
                .For(propertyName)
                .Mode(BindingMode.OneWay)
                .ByCombining(combiner, sourceExpression1, sourceExpression2);

            return set;
        }

        /// <summary>
        /// Unlike the BindProperty overloads, both the converter and the fallback are always
        /// applied here, so the converter is required and fallbackValue is used even when it equals
        /// default.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindPropertyWithFallback<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TChildTarget, TChildTargetProperty>> targetExpression, Expression<Func<TSource, TSourceProperty>> sourceExpression,
            ValueConverter<TSourceProperty, TChildTargetProperty> converter, TChildTargetProperty fallbackValue,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            _ = set.Bind(target)
                .For(targetExpression)
                .To(sourceExpression)
                .Mode(bindMode)
                .WithConversion(converter)
                .WithFallback(fallbackValue);
                
            return set;
        }

        /// <summary>
        /// Typed target property with a converter from the source type to the target property type;
        /// the converter may still be null, and the binding is then left unconverted.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TChildTarget, TChildTargetProperty>> propertyExpression,
            Expression<Func<TSource, TSourceProperty>> source,
            ValueConverter<TSourceProperty, TChildTargetProperty> converter,
            object converterParameter = null,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            var fluentBindingDescription = set.Bind(target)
                .For(propertyExpression)
                .To(source)
                .Mode(bindMode);

            // As in the string overload, converterParameter has no effect unless a converter is
            // given.
            if (converter != null)
                fluentBindingDescription.WithConversion(converter, converterParameter);

            return set;
        }

        /// <summary>
        /// Converter-free typed binding: source and target property must have the same type
        /// TChildTargetProperty, which the compiler enforces.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TChildTarget, TChildTargetProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TChildTarget, TChildTargetProperty>> targetPropertyExpression,
            Expression<Func<TSource, TChildTargetProperty>> sourcePropertyExpression,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            _ = set.Bind(target)
                .For(targetPropertyExpression)
                .To(sourcePropertyExpression)
                .Mode(bindMode);

            return set;
        }

        /// <summary>
        /// Binds a text colour given as a resource id: the converter maps the source to an int id,
        /// and TextViewTextColorResourceIdBinding receives it one-way.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorResourceId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty, ValueConverter<TSourceProperty, int> converter,
            object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorResourceIdBinding(v))
                .To(sourceProperty)
                .WithConversion(converter, converterParameter)
                .Mode(BindingMode.OneWay);

            return set;
        }
        /// <summary>
        /// Feeds a bool to TextViewIsSelectedFontFamilyBinding one-way; no converter is used.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIsSelectedFontFamily<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TextView target,
            Expression<Func<TSource, bool>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewIsSelectedFontFamilyBinding(v))
                .To(sourceProperty).OneWay();

            return set;
        }

        /// <summary>
        /// Text colour from a converter that yields an Android.Graphics.Color, as opposed to a
        /// resource id; no mode is set here.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColor<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty, ValueConverter<TSourceProperty, Android.Graphics.Color> converter,
            object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
                .To(sourceProperty)
                .WithConversion(converter, converterParameter);

            return set;
        }

        /// <summary>
        /// Resource-id text colour computed from two sources by combiner, which must yield the int
        /// id; no mode is set, unlike the single-source overload which forces one-way.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorResourceId<TOwningTarget, TSource, TChildTarget, TSourcePropertyExpression1, TSourcePropertyExpression2>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            ValueCombiner<TSourcePropertyExpression1, TSourcePropertyExpression2, int> combiner,
            Expression<Func<TSource, TSourcePropertyExpression1>> sourcePropertyExpression1,
            Expression<Func<TSource, TSourcePropertyExpression2>> sourcePropertyExpression2)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorResourceIdBinding(v))
                .ByCombining(combiner, sourcePropertyExpression1, sourcePropertyExpression2);

            return set;
        }


        /// <summary>
        /// Binds a DrawerLayout to a nullable bool two-way through DrawerLayoutVisibilityBinding,
        /// so changes made on the drawer can flow back to the view model.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawerLayoutVisibility<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, bool?>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DrawerLayout
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new DrawerLayoutVisibilityBinding(v))
                .To(sourceProperty).Mode(BindingMode.TwoWay);

            return set;
        }

        /// <summary>
        /// Passes a string property to a WebView through UrlBinding; BindHtmlContent below does the
        /// same through HtmlContentBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindUrl<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, string>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner where TChildTarget : WebView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new UrlBinding(v))
                .To(sourceProperty);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHtmlContent<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, string>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner where TChildTarget : WebView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new HtmlContentBinding(v))
                .To(sourceProperty);

            return set;
        }


        /// <summary>
        /// Binds a FakeProtectionDetailsView to a chart protection view model through
        /// ProtectionDirtyPriceBinding; the whole view model is the source, not one value.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProtectionDirtyPrice<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, IChartProtectionViewModel>> sourceProperty)
                where TOwningTarget : class, IMvxBindingContextOwner
                where TChildTarget : FakeProtectionDetailsView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ProtectionDirtyPriceBinding(v))
                .To(sourceProperty);

            return set;
        }

        /// <summary>
        /// Binds any class implementing IViewWithBounds to an IBoundsViewModel through
        /// ViewBoundsBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBounds<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, IBoundsViewModel>> sourceProperty)
                where TOwningTarget : class, IMvxBindingContextOwner
                where TChildTarget : class, IViewWithBounds
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ViewBoundsBinding(v))
                .To(sourceProperty);

            return set;
        }

        /// <summary>
        /// Feeds a nullable int index to IndexToScrollBinding on a DecoratedRecyclerViewBase.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIndexToScroll<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, int?>> sourceProperty)
                where TOwningTarget : class, IMvxBindingContextOwner
                where TChildTarget : DecoratedRecyclerViewBase
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new IndexToScrollBinding(v))
                .To(sourceProperty);

            return set;
        }

        /// <summary>
        /// Background from a resource id: the converter must turn the source into an int, which
        /// BackgroundResourceIdBinding receives; no mode is set.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBackgroundResourceId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty, ValueConverter<TSourceProperty, int> converter,
            object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new BackgroundResourceIdBinding(v))
                .To(sourceProperty)
                .WithConversion(converter, converterParameter);

            return set;
        }

        /// <summary>
        /// Background from the framework Color type (the Color alias at the top) through
        /// BackgroundPclColorBinding, with no converter.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBackgroundToPclColor<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, Color>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new BackgroundPclColorBinding(v))
                .To(sourceProperty);

            return set;
        }

        /// <summary>
        /// Image tint from a resource id produced by the converter, always one-way.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageTintFromResourceId<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, ImageView target,
            Expression<Func<TSource, TSourceProperty>> sourceExpression,
            ValueConverter<TSourceProperty, int> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ImageTintFromResourceIdBinding(v))
                .To(sourceExpression)
                .WithConversion(converter)
                .OneWay();

            return set;
        }

        /// <summary>
        /// Binds both hint colours of an IncrementableNumericControl; the one converter maps the
        /// framework Color to Android.Graphics.Color for each.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIncrementableNumericControlHintColors<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, Color>> defaultHintColorSourceProperty,
            Expression<Func<TSource, Color>> activeHintColorSourceProperty,
            ValueConverter<Color, Android.Graphics.Color> converter)
               where TOwningTarget : class, IMvxBindingContextOwner
               where TChildTarget : IncrementableNumericControl
        {
            // Both calls resolve to the converter BindProperty overload and keep its default mode.
            set.BindProperty(target, v => v.DefaultHintColor, defaultHintColorSourceProperty, converter);

            set.BindProperty(target, v => v.ActiveHintColor, activeHintColorSourceProperty, converter);

            return set;
        }

        /// <summary>
        /// Text colour straight from the framework Color type through
        /// TextViewTextColorToPclColorBinding, without a converter.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorToPclColor<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, Color>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorToPclColorBinding(v))
                .To(sourceProperty);

            return set;
        }



        /// <summary>
        /// Command binding through SingleClickAndEnabilityBinding; like the other click helpers it
        /// sets no mode.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindSingleClickAndEnability<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, IMobileCommand>> commandExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new SingleClickAndEnabilityBinding(v))
                .To(commandExpression);

            return set;
        }

        /// <summary>
        /// Command binding through DoubleClickBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDoubleClick<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, IMobileCommand>> commandExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new DoubleClickBinding(v))
                .To(commandExpression);

            return set;
        }

        /// <summary>
        /// Overload for converters that yield int?, letting the source map to no resource id; the
        /// int overload below is otherwise identical, and the converter type picks between them.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty, ValueConverter<TSourceProperty, int?> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ImageResourceFromIdBinding(v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(BindingMode.OneWay);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty, ValueConverter<TSourceProperty, int> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ImageResourceFromIdBinding(v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Binds a broker logo (IBrokerLogo) to an ImageView through
        /// ImageFromPlatformImageWrapperBinding, one-way.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageFromPlatformImageWrapper<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, IBrokerLogo>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ImageFromPlatformImageWrapperBinding(v))
                .To(sourceProperty)
                .Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Drawable from an int id produced by a ValueConverter, one-way through
        /// MvxImageViewDrawableTargetBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty, ValueConverter<TSourceProperty, int> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding(v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Same as the converter overload, but the mapping is a plain Func wrapped in
        /// ExpressionConverter; e.g. x =&gt; x ? idA : idB selects one of two drawable ids.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
          this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
          Expression<Func<TSource, TSourceProperty>> sourceProperty, Func<TSourceProperty, int> convertExpression)
          where TOwningTarget : class, IMvxBindingContextOwner
          where TChildTarget : ImageView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding(v))
                .To(sourceProperty)
                .WithConversion(new ExpressionConverter<TSourceProperty, int>(convertExpression))
                .Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Image tint from an Android.Graphics.Color produced by the converter, one-way through
        /// ImageTintFromColorBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageTintFromColor<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, Android.Graphics.Color> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ImageTintFromColorBinding(v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Visibility from any source through a Func to bool, wrapped in
        /// VisibilityExpressionConverter; no fallback is set, unlike the two overloads below.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
          BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>
          (this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
          TChildTarget target, Expression<Func<TSource, TSourceProperty>> source,
          Func<TSourceProperty, bool> convertExpression)
          where TOwningTarget : class, IMvxBindingContextOwner where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(source)
                .WithConversion(new VisibilityExpressionConverter<TSourceProperty>(convertExpression));

            return set;
        }

        /// <summary>
        /// Visibility from a bool through TrueToVisibleFalseToGoneConverter.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
           BindVisibility<TOwningTarget, TSource, TChildTarget>
           (this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
           TChildTarget target, Expression<Func<TSource, bool>> source, object fallback = null)
           where TOwningTarget : class, IMvxBindingContextOwner where TChildTarget : View
        {
            // fallback ?? ViewStates.Gone: a null fallback becomes Gone, while a caller passing
            // ViewStates.Invisible keeps Invisible.
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(source)
                .WithConversion(TrueToVisibleFalseToGoneConverter.Instance)
                .WithFallback(fallback ?? ViewStates.Gone);

            return set;
        }

        /// <summary>
        /// Visibility through a caller converter to ViewStates, with optional converterParameter
        /// and fallback.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
           BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>
           (this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
               TChildTarget target,
               Expression<Func<TSource, TSourceProperty>> source,
               ValueConverter<TSourceProperty, ViewStates> converter,
               object converterParameter = null, object fallback = null)
           where TOwningTarget : class, IMvxBindingContextOwner where TChildTarget : View
        {
            // As in the bool overload, the fallback defaults to ViewStates.Gone when none is
            // given.
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(source)
                .WithConversion(converter, converterParameter)
                .WithFallback(fallback ?? ViewStates.Gone);

            return set;
        }

        /// <summary>
        /// Drives a view's visibility from a command through
        /// VisibilityFromCommandExecutabilityBinding; the command itself is the source.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibilityFromCommandExecutability<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new VisibilityFromCommandExecutabilityBinding(v))
                .To(sourceCommand);

            return set;
        }

        /// <summary>
        /// Bool visibility through FalseToVisibleTrueToGoneConverter; no fallback is set here,
        /// unlike BindVisibility.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindInvertedVisibility<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, bool>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(source)
                .WithConversion(FalseToVisibleTrueToGoneConverter.Instance);

            return set;
        }

        /// <summary>
        /// One-way setter binding like BindOneWay, but through
        /// AndroidOneWayActionSetToNullAfterBindingBinding; TValue is limited to reference types so
        /// null is a valid value for it.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Action<TChildTarget, TValue> action,
            Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, Android.Runtime.IJavaObject
            where TValue : class
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new AndroidOneWayActionSetToNullAfterBindingBinding<TChildTarget, TValue>(v, action))
                .To(source)
                .OneWay();

            return set;
        }

        /// <summary>
        /// Runs action with the view and a bool taken from the command by
        /// ActionFromCommandCanExecuteBinding, for reactions other than enabling or visibility.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
           BindOneWayCanExecute<TOwningTarget, TSource, TChildTarget>
           (this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
           TChildTarget target,
           Action<TChildTarget, bool> action,
           Expression<Func<TSource, IMobileCommand>> sourceExpression)
           where TOwningTarget : class, IMvxBindingContextOwner where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ActionFromCommandCanExecuteBinding<TChildTarget>(v, action))
                .To(sourceExpression);

            return set;
        }

        /// <summary>
        /// The combo-box helpers here bind ItemsSource and SelectedItem by name in default mode
        /// through the string BindProperty; they differ only in the control type accepted.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
           BindComboBox<TOwningTarget, TSource>
           (this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, ComboBox target,
           Expression<Func<TSource, IEnumerable>> itemsSource, Expression<Func<TSource, object>> selectedItem)
           where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindProperty(target, "ItemsSource", itemsSource);

            set.BindProperty(target, "SelectedItem", selectedItem);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
           BindComboBoxWithMultipleLayouts<TOwningTarget, TSource>
           (this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
               ComboBoxWithMultipleLayouts target,
               Expression<Func<TSource, IEnumerable>> itemsSource,
               Expression<Func<TSource, object>> selectedItem)
           where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindProperty(target, "ItemsSource", itemsSource);

            set.BindProperty(target, "SelectedItem", selectedItem);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
            BindMaterialComboBoxWithMultipleLayouts<TOwningTarget, TSource>
           (this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
              MaterialComboBoxWithMultipleLayouts target, Expression<Func<TSource, IEnumerable>> itemsSource, Expression<Func<TSource, object>> selectedItem)
           where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindProperty(target, "ItemsSource", itemsSource);

            set.BindProperty(target, "SelectedItem", selectedItem);

            return set;
        }


        /// <summary>
        /// Besides items and selection, binds the footer's data context and footer click by name;
        /// all sources are typed as object, so type mismatches only show at runtime.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindComboBoxWithFooter<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, ComboBoxWithFooter target, 
            Expression<Func<TSource, IEnumerable>> itemsSource,
            Expression<Func<TSource, object>> selectedItem, 
            Expression<Func<TSource, object>> footerContext, 
            Expression<Func<TSource, object>> footerClick,
            Expression<Func<TSource, object>> enability = null)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindProperty(target, "ItemsSource", itemsSource);

            set.BindProperty(target, "SelectedItem", selectedItem);

            set.BindProperty(target, "FooterDataContext", footerContext);

            set.BindProperty(target, "FooterClick", footerClick);

            // Enabled is bound only when an enability source is passed; otherwise the combo box's
            // enabled state is left alone.
            if (enability != null)
            {
                set.BindProperty(target, "Enabled", enability);
            }

            return set;
        }

        /// <summary>
        /// Validation binding with an explicit error key: propertyName need not match the decimal
        /// property, so the error shown can come from another entry in vm.Errors.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, IncrementableNumericControl target, string propertyName,
            Expression<Func<TSource, decimal>> propertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // Reads vm.Errors under the caller's key; unlike the generic overload, the name is not
            // read from propertyExpression.
            Expression<Func<TSource, string>> errorSource = vm
                => vm.Errors[propertyName];

            _ = set.Bind(target)
                .For("Error")
                .To(errorSource)
                .OneWay();

            // Value uses the default mode with no converter or fallback, and no ErrorEnabled
            // binding is added.
            _ = set.Bind(target)
                .For("Value")
                .To(propertyExpression);
                
            return set;
        }

        /// <summary>
        /// Validation binding for IncrementableNumericControl with optional error source, step
        /// size, converter, fallback and mode; the Value binding is added last.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, IncrementableNumericControl target,
            Expression<Func<TSource, TSourceProperty>> valueSource,
            Expression<Func<TSource, string>> errorSource = null, Expression<Func<TSource, decimal>> stepSizeSource = null,
            ValueConverter<TSourceProperty, decimal> converter = null, object converterParameter = null,
            object fallback = null, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // Without an explicit errorSource the key is read from valueSource, as in
            // BindTextWithValidation; a given errorSource is used as is.
            if (errorSource == null)
            {
                var propertyName = PropertyChangedHelper.GetPropertyName(valueSource);

                errorSource = vm
                    => vm.Errors[propertyName];
            }

            _ = set.Bind(target)
                .For("Error")
                .To(errorSource)
                .OneWay();

            // StepSize is bound one-way only when a source is given; otherwise the control keeps
            // its own step size.
            if (stepSizeSource != null)
            {
                _ = set.Bind(target)
                    .For("StepSize")
                    .To(stepSizeSource)
                    .OneWay();
            }

            // Goes through the string BindProperty, so a null converter and a null fallback are
            // each skipped.
            _ = set.BindProperty(target, "Value", valueSource, converter, converterParameter, fallback, bindMode);

            return set;
        }


        /// <summary>
        /// Same steps as the IncrementableNumericControl overload, for
        /// MaterialIncrementableNumericControl; a change to one overload is not carried to the
        /// other.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, MaterialIncrementableNumericControl target,
            Expression<Func<TSource, TSourceProperty>> valueSource,
            Expression<Func<TSource, string>> errorSource = null, Expression<Func<TSource, decimal>> stepSizeSource = null,
            ValueConverter<TSourceProperty, decimal> converter = null, object converterParameter = null,
            object fallback = null, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            if (errorSource == null)
            {
                var propertyName = PropertyChangedHelper.GetPropertyName(valueSource);

                errorSource = vm
                    => vm.Errors[propertyName];
            }

            _ = set.Bind(target)
                .For("Error")
                .To(errorSource)
                .OneWay();

            if (stepSizeSource != null)
            {
                _ = set.Bind(target)
                    .For("StepSize")
                    .To(stepSizeSource)
                    .OneWay();
            }

            _ = set.BindProperty(target, "Value", valueSource, converter, converterParameter, fallback, bindMode);

            return set;
        }

        /// <summary>
        /// Binds MaxDigitsAfterDot one-way from an int source.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindMaxDigitsAfterDot<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            IncrementableNumericControl control, Expression<Func<TSource, int>> maxDigitsSource)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(control)
                .For(c => c.MaxDigitsAfterDot)
                .To(maxDigitsSource)
                .OneWay();

            return set;
        }

        /// <summary>
        /// Validation for NumericControl, defaulting to two-way so edits in the control reach the
        /// view model; Error and ErrorEnabled follow the error entry keyed by the property name.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindNumericWithValidation<TOwningTarget, TSource, TSourceProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, NumericControl target,
            Expression<Func<TSource, TSourceProperty>> valueSource, object fallback = null, BindingMode bindMode = BindingMode.TwoWay)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The key is always read from valueSource; this method has no parameter for an
            // explicit error source.
            var propertyName = PropertyChangedHelper.GetPropertyName(valueSource);

            Expression<Func<TSource, string>> errorSource = vm
                => vm.Errors[propertyName];

            _ = set.Bind(target)
                .For("Error")
                .To(errorSource)
                .OneWay();

            // ErrorEnabled is fed from the same error string as Error, through
            // NullOrEmptyStringToFalseOtherwiseToTrueConverter, one-way.
            _ = set.BindProperty(target, v => v.ErrorEnabled, errorSource, NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, bindMode: BindingMode.OneWay);

            // No converter is passed, so the source property must match the control's Value type;
            // the fallback is applied only when non-null.
            _ = set.BindProperty(target, "Value", valueSource, fallback: fallback, bindMode: bindMode);

            return set;
        }

        /// <summary>
        /// Adds a one-way MaxDigitsAfterDot binding, then the same validation bindings as
        /// BindNumericWithValidation.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindNumericWithValidationAndFormat<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, NumericControl target,
            Expression<Func<TSource, decimal>> valueSource, Expression<Func<TSource, int>> maxDigitsSource,
            object fallback = null, BindingMode bindMode = BindingMode.TwoWay)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // MaxDigitsAfterDot is registered before the value bindings.
            _ = set.Bind(target)
                .For(c => c.MaxDigitsAfterDot)
                .To(maxDigitsSource)
                .OneWay();

            // Returns the set given back by BindNumericWithValidation, which is the same set.
            return set.BindNumericWithValidation(target, valueSource, fallback, bindMode);
        }

        /// <summary>
        /// Binds the Value of ProgressBarCanvasView one-way to a nullable int; overload resolution
        /// picks this one from the control type and the single int? expression.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TTarget, TSource> BindProgressBarValue<TTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TTarget, TSource> bindingSet,
            ProgressBarCanvasView progressBar,
            Expression<Func<TSource, int?>> valueSource)
            where TTarget : class, IMvxBindingContextOwner
        {
            bindingSet.Bind(progressBar)
                .For(v => v.Value)
                .To(valueSource)
                .OneWay();

            return bindingSet;
        }

        /// <summary>
        /// Drives a view's enabled state from a command through
        /// EnabilityFromCommandExecutabilityBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindEnabilityFromCommandExecutability<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new EnabilityFromCommandExecutabilityBinding(v))
                .To(sourceCommand);

            return set;
        }

        /// <summary>
        /// Feeds a string property to a LottieAnimationView through LottieAnimationBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindAnimation<TOwningTarget, TSource, TChildTarget>(
          this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
          TChildTarget target,
          Expression<Func<TSource, string>> sourceProperty)
          where TOwningTarget : class, IMvxBindingContextOwner
          where TChildTarget : LottieAnimationView
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new LottieAnimationBinding(v))
                .To(sourceProperty);

            return set;
        }

        /// <summary>
        /// ProgressBar overload taking one int expression through ProgressBarValueBinding; a
        /// SeekBar call with both value and max expressions still resolves to the two-expression
        /// overload.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProgressBarValue<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, int>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ProgressBar
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new ProgressBarValueBinding(v))
                .To(sourceProperty);

            return set;
        }

        /// <summary>
        /// Binds a MapCoordinate to a Google Maps MapView through GoogleMapBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindCoordinate<TOwningTarget, TSource>(
           this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Gms.Maps.MapView target, Expression<Func<TSource, MapCoordinate>> coordinateSource)
        where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(v => new GoogleMapBinding(v))
                .To(coordinateSource);

            return set;
        }

        /// <summary>
        /// Binds only the Error text of a TextInputLayout, keyed by the DateTime property's name,
        /// one-way; ErrorEnabled and the value itself are not bound here.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindError<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputLayout target,
            Expression<Func<TSource, DateTime>> propertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            var propertyName = PropertyChangedHelper.GetPropertyName(propertyExpression);

            Expression<Func<TSource, string>> errorSource = vm
                => vm.Errors[propertyName];

            // Error is named by string, so the binding depends on the target exposing a member
            // called Error.
            _ = set.Bind(target)
                .For("Error")
                .To(errorSource)
                .OneWay();

            return set;
        }

        /// <summary>
        /// Binds a command to a TextInputLayout one-way through TextInputLayoutActionBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindActionCommand<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputLayout target,
            Expression<Func<TSource, IMobileCommand>> propertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            _ = set.Bind(target)
                .ForTargetBindingFactory(til => new TextInputLayoutActionBinding(til))
                .To(propertyExpression).OneWay();

            return set;
        }

        /// <summary>
        /// Colours a numeric control of a chart sheet row from the row's chart colours, found by
        /// name on the view model (MainThreadChartColorsViewModel.Configuration).
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindMaterialIncrementableNumericControlColors<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, MaterialIncrementableNumericControl target)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Builds vm => vm.MainThreadChartColorsViewModel.Configuration.<name> as an expression
            // tree, because TSource is unconstrained and the members cannot be written as a typed
            // lambda.
            Expression<Func<TSource, Core.Framework.Extension.System.Color>> ChartColor(string name)
            {
                // The parameter is typed as TSource, so property lookups below run against the
                // view model's runtime-declared type.
                var viewModel = Expression.Parameter(typeof(TSource), "vm");
                // Expression.Property by name throws ArgumentException when a member is not found,
                // so a missing property fails as soon as this method runs.
                var colors = Expression.Property(Expression.Property(viewModel, "MainThreadChartColorsViewModel"), "Configuration");
                // The named property must be of the framework Color type expected by the lambda,
                // or Expression.Lambda throws.
                return Expression.Lambda<Func<TSource, Core.Framework.Extension.System.Color>>(Expression.Property(colors, name), viewModel);
            }

            // Three one-way setter bindings chained on the returned set; each converts the
            // framework Color with ToAndroidColor, and MenuLabelForeground drives the text colour
            // while the half-transparent variant drives the default hint.
            return set
                .BindOneWay(target, (v, value) => v.TextColor = value.ToAndroidColor(), ChartColor("MenuLabelForeground"))
                .BindOneWay(target, (v, value) => v.ActiveHintColor = value.ToAndroidColor(), ChartColor("ActiveHintTextColor"))
                .BindOneWay(target, (v, value) => v.DefaultHintColor = value.ToAndroidColor(), ChartColor("MenuLabelForeground_HalfTransparent"));
        }
    }
}
