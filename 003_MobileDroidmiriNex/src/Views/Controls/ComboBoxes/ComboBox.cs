/*
 * Implements a drop-down selector on top of ConstraintLayout. The constructor reads the XML
 * attributes and inflates one of two layouts. It then builds a modal ListPopupWindow, anchored to
 * the control and fed by a ComboBoxAdapter, and subscribes to the app-state Deactivated event.
 * Clicking the control opens the popup and highlights the current selection. A row click travels
 * from the adapter's ItemIndexClicked through SetSelectedItem into the SelectedItem setter, which
 * rebuilds the selected-item view and raises SelectedItemChanged; the popup then closes. Attaching
 * to a window rebuilds the selected view and styles the arrow, while detaching dismisses the popup
 * and drops the click and app-state handlers.
 */
using System;
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Application;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    [Register("mirinex.ComboBox")]
    public class ComboBox : ConstraintLayout, IEnableControl
    {
        /// <summary>
        /// SetupFullScreenDialog shifts the popup left by this share of the screen width: 1080 px
        /// wide gives (int)(-1080 * 0.065) = -70.
        /// </summary>
        private const double HorizontalOffsetCoefficient = 0.065;
        /// <summary>
        /// SetupFullScreenDialog shifts the popup up by this share of the screen height: 2400 px
        /// tall gives -1200.
        /// </summary>
        private const double VerticalOffsetCoefficient = 0.5;
        private const double FullscreenPaddingCoefficient = 0.15;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBox));
        /// <summary>
        /// Only the attribute constructor resolves this; the JNI-handle constructor leaves it
        /// unset.
        /// </summary>
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        /// <summary>
        /// Parsed from the arrowImageViewGravity attribute, but applied only when the control is
        /// attached to a window.
        /// </summary>
        private GravityFlags _arrowImageViewGravity;

        /// <summary>
        /// Both values are null when the attribute yields no dimension. In that case SetupPopup
        /// leaves the popup's own width and offset in place.
        /// </summary>
        private float? _dropDownHorizontalOffset;
        private float? _dropDownWidth;

        private bool _isUnderlined;
        /// <summary>
        /// Chooses between the spacer layout and the plain combo box layout in the constructor.
        /// </summary>
        private bool _occupyAllWidthSpaceWithSpacer;

        private object _selectedItem;
        private int _selectedTemplateId;
        /// <summary>
        /// Built by the adapter's selected-item creator; it stays null until a non-null
        /// SelectedItem is present.
        /// </summary>
        private BaseListItemView _selectedView;

        private bool _useFullScreenDialog;
        private bool _useWhiteDropDownArrow;

        /// <summary>
        /// Created in SetupPopup, so it is null before the attribute constructor reaches that call.
        /// </summary>
        protected ListPopupWindow ListPopupWindow;

        /// <summary>
        /// Used for XML inflation; it gives every instance its own new ComboBoxAdapter.
        /// </summary>
        public ComboBox(Context context, IAttributeSet attrs)
            : this(context, attrs, new ComboBoxAdapter(context))
        {
            _logger.Info($"{nameof(ComboBox)} ctor1");
        }

        /// <summary>
        /// The order of steps matters. The adapter must exist before ProcessAttributes, which
        /// writes its ItemTemplateId. The attributes must be read before inflation because they
        /// choose the layout. Inflation must run before SetupBottomLine, which looks up a view
        /// inside the inflated layout.
        /// </summary>
        protected ComboBox(Context context, IAttributeSet attrs, ComboBoxAdapter adapter)
            : base(context, attrs)
        {
            _logger.Info($"{nameof(ComboBox)} ctor2 started");

            Adapter = adapter;
            Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;

            ProcessAttributes(context, attrs);

            var layoutResId = _occupyAllWidthSpaceWithSpacer ? Resource.Layout.control_combo_box_spacer : Resource.Layout.control_combo_box;
            LayoutInflater
                .From(Context)
                .NotNull()
                .Inflate(layoutResId, this, true);

            // SetupPopup relies on the dimension and full-screen flags that ProcessAttributes has
            // just filled in.
            SetupPopup(context, attrs);
            SetupBottomLine();

            ListPopupWindow.SetAdapter(Adapter);

            _foregroundUIThreadApplicationState = Common.Domain.Application.RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;

            _logger.Info($"{nameof(ComboBox)} ctor2 finished");
        }
        
        /// <summary>
        /// Used when the runtime wraps an existing Java object. No adapter, popup, layout or
        /// app-state subscription is set up here.
        /// </summary>
        protected ComboBox(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _logger.Info($"{nameof(ComboBox)} ctor3");
        }

        public ComboBoxAdapter Adapter { get; }

        /// <summary>
        /// Looked up by id on every access, so these are null until the layout has been inflated.
        /// </summary>
        private FrameLayout SelectedItemContainer => FindViewById<FrameLayout>(Resource.Id.selected_item_container);

        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.arrow);

        private View BottomLine => FindViewById<View>(Resource.Id.bottom_line);

        [UsedImplicitly]
        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                // For object-typed values this is reference equality. Assigning the same instance
                // returns without rebuilding the view or raising the event, while an equal but
                // distinct instance goes through.
                if (_selectedItem == value)
                {
                    return;
                }

                InstanceLog($"Set {nameof(SelectedItem)} to {value.ToStringOrNullValue()}");
                _selectedItem = value;

                // When the new value is null, no new view is built. The previous view then stays
                // in place and only gets its DataContext cleared below.
                CreateSelectedViewIfNeeded();

                if (_selectedView != null)
                {
                    _selectedView.DataContext = _selectedItem;
                }

                SelectedItemChanged?.Raise();
            }
        }

        [UsedImplicitly]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set
            {
                InstanceLog($"Set {nameof(ItemsSource)} to {value.ToStringOrNullValue()}");
                Adapter.ItemsSource = value;
            }
        }

        private void SetupBottomLine()
        {
            BottomLine.Visibility = _isUnderlined ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Closes the popup when the app-state service reports deactivation, so the popup does not
        /// stay open in the background.
        /// </summary>
        private void OnApplicationStateDeactivated()
        {
            ClosePopupIfShown();
        }

        [UsedImplicitly]
        public event EventHandler SelectedItemChanged;

        private void SetupDropDownArrow()
        {
            // Without the flag, the arrow keeps whatever tint the layout gives it.
            if (_useWhiteDropDownArrow)
            {
                ImageViewCompat.SetImageTintList(ArrowImageView, Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.White));
                ArrowImageView.SetNonTransparent(Context);
            }

            ArrowImageView.UpdateGravity(_arrowImageViewGravity);
        }

        private void SetupPopup(Context context, IAttributeSet attrs)
        {
            // Built with this view's context and the same attrs. It is anchored to the control,
            // and Modal keeps input focus on the popup while it is shown.
            ListPopupWindow = new ListPopupWindow(Context, attrs)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove
            };

            // Attribute dimensions are truncated to whole pixels, so 120.7 becomes 120.
            if (_dropDownWidth.HasValue)
            {
                ListPopupWindow.Width = (int)_dropDownWidth.Value;
            }

            if (_dropDownHorizontalOffset.HasValue)
            {
                ListPopupWindow.HorizontalOffset = (int)_dropDownHorizontalOffset.Value;
            }

            // The handler unsubscribes itself on the first dismissal, so only that first dismissal
            // is logged.
            ListPopupWindow.DismissEvent += ListPopupWindowOnDismiss;
            ListPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.material_card_background));

            // Runs last, so full-screen sizing overrides any width or horizontal offset taken from
            // the attributes.
            if (_useFullScreenDialog)
            {
                SetupFullScreenDialog();
            }
        }

        private void SetupFullScreenDialog()
        {
            // Sizes come from the system display metrics, not from this view. On a 1080x2400
            // screen the popup is 918x2040, with offsets of -70 horizontally and -1200 vertically.
            var height = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
            var width = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;

            ListPopupWindow.Width = (int)(width * 0.85);
            ListPopupWindow.Height = (int)(height * 0.85);
            ListPopupWindow.VerticalOffset = (int)(-height * VerticalOffsetCoefficient);
            ListPopupWindow.HorizontalOffset = (int)(-width * HorizontalOffsetCoefficient);
        }

        private void ProcessAttributes(Context context, IAttributeSet attrs)
        {
            // The reads below take each value by its position in this list, 0 through 8. Adding or
            // reordering attributes means changing every index below.
            using (var typedArray = context.ObtainUnsortedStyledAttributes(attrs,
                                                                           Resource.Attribute.itemTemplate,
                                                                           Resource.Attribute.selectedTemplate,
                                                                           Resource.Attribute.arrowImageViewGravity,
                                                                           Resource.Attribute.dropDownHorizontalOffset,
                                                                           Resource.Attribute.dropDownWidth,
                                                                           Resource.Attribute.isUnderlined,
                                                                           Resource.Attribute.occupyAllWidthSpaceWithSpacer,
                                                                           Resource.Attribute.useFullScreenDialog,
                                                                           Resource.Attribute.useWhiteDropDownArrow))
            {
                // A missing template attribute yields 0.
                Adapter.ItemTemplateId = typedArray.GetResourceId(0, 0);
                _selectedTemplateId = typedArray.GetResourceId(1, 0);
                
                _arrowImageViewGravity = GravityFlagsParser.Parse(typedArray.GetString(2));
                _useWhiteDropDownArrow = typedArray.GetBoolean(8, false);

                _isUnderlined = typedArray.GetBoolean(5, false);
                _dropDownWidth = typedArray.GetNullableFloatDimension(4);
                _dropDownHorizontalOffset = typedArray.GetNullableFloatDimension(3);
                _useFullScreenDialog = typedArray.GetBoolean(7, false);
                _occupyAllWidthSpaceWithSpacer = typedArray.GetBoolean(6, false);
            }
        }

        private void ListPopupWindowOnDismiss(object sender, EventArgs e)
        {
            InstanceLog($"{nameof(ListPopupWindowOnDismiss)}");
            // After this runs, later dismissals of the same popup no longer reach this handler.
            ListPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
        }

        private void InstanceLog(string message)
        {
            // The hash code prefix tells apart the log lines of several combo boxes on one screen.
            _logger.Info($"{GetHashCode()} {message}");
        }

        private void AdapterOnItemIndexClicked(int itemIndex)
        {
            InstanceLog($"item clicked, index: {itemIndex}");
            // The selection is set before the popup closes, so SelectedItemChanged fires while the
            // popup is still open.
            SetSelectedItem(itemIndex);
            ClosePopupIfShown();
        }

        private void SetSelectedItem(int position)
        {
            // ElementAtOrDefault returns null for a position outside the list. With 3 items,
            // position 5 logs an error and leaves the selection unchanged. A null entry in the
            // list is treated the same way.
            var selectedItem = ItemsSource.OfType<object>().ElementAtOrDefault(position);

            if (selectedItem == null)
            {
                _logger.Error("selectedItem was not found");
                return;
            }

            SelectedItem = selectedItem;
        }

        /// <summary>
        /// Shared by item clicks, app deactivation and detaching; it does nothing when the popup is
        /// not showing.
        /// </summary>
        protected void ClosePopupIfShown()
        {
            InstanceLog($"{nameof(ClosePopupIfShown)}");

            if (!ListPopupWindow.IsShowing)
            {
                return;
            }

            InstanceLog("Popup is shown, dismissing");
            ListPopupWindow.Dismiss();
        }

        private void OnClick(object sender, EventArgs e)
        {
            // A click while disabled or while the popup is already open is ignored.
            if (!Enabled || ListPopupWindow.IsShowing)
            {
                return;
            }

            InstanceLog($"{nameof(OnClick)} started");

            // NotNeeded tells the popup that it does not interact with the soft keyboard.
            ListPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;

            _logger.Info("ShowPopup");
            ListPopupWindow.Show();

            // The popup's ListView only exists after Show, which is why the choice mode and
            // selection are set afterwards.
            ListPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

            var selectedPosition = ItemsSource.IndexOf(SelectedItem);
            InstanceLog($"{nameof(selectedPosition)} = {selectedPosition}, {nameof(SelectedItem)} = {SelectedItem.ToStringOrNullValue()}");

            // A negative index leaves the list without a preselected row.
            if (selectedPosition >= 0)
            {
                ListPopupWindow.SetSelection(selectedPosition);
            }

            InstanceLog($"{nameof(OnClick)} finished");
        }

        protected override void OnAttachedToWindow()
        {
            InstanceLog($"{nameof(OnAttachedToWindow)} started");

            // The selected view is built before the base attach runs, and the arrow is styled only
            // after it.
            CreateSelectedViewIfNeeded();

            base.OnAttachedToWindow();

            SetupDropDownArrow();

            InstanceLog($"{nameof(OnAttachedToWindow)} finished");
        }

        /// <summary>
        /// Called from both OnAttachedToWindow and the SelectedItem setter. Each call with a
        /// non-null item creates a new view and replaces the container's content.
        /// </summary>
        private void CreateSelectedViewIfNeeded()
        {
            // The handler is removed before being added so that it stays attached exactly once.
            Click -= OnClick;
            Click += OnClick;

            if (SelectedItem == null)
            {
                return;
            }

            _selectedView = Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer, _selectedTemplateId);

            SelectedItemContainer.RemoveAllViews();
            SelectedItemContainer.AddView(_selectedView.Content);
        }

        protected override void OnDetachedFromWindow()
        {
            InstanceLog($"{nameof(OnDetachedFromWindow)} started");

            // Detaching also removes the click handler and the app-state subscription.
            // Re-attaching restores the click handler.
            ClosePopupIfShown();

            // Detaching also dismisses the popup outright, in addition to the conditional close
            // above.
            Click -= OnClick;
            _foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
            ListPopupWindow.Dismiss();

            base.OnDetachedFromWindow();

            InstanceLog($"{nameof(OnDetachedFromWindow)} finished");
        }
    }
}
