/*
 * Provides a table header cell with a title and a sort arrow, registered under a Java name so
 * layouts can inflate it. Each public setter stores its value in a field and touches child views
 * only if they are found. Before the layout exists, only the field changes. OnLayoutReady records
 * the title's original text color, then replays every stored value through the setters, so values
 * assigned before inflation still take effect. A visible arrow marks the sorted column and paints
 * the title in the sorting color. Hiding the arrow restores the recorded color.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    [Android.Runtime.Register("mirinex.TableHeaderItemWithSortingIconView")]
    public sealed class TableHeaderItemWithSortingIconView : BindableView<TableHeaderItemWithSortingIconView, object>
    {
        /// <summary>
        /// Read once in the constructor from application resources; used as the title color
        /// whenever the arrow is visible.
        /// </summary>
        private readonly Color _selectedTitleColor;

        private bool _arrowPointsToBottom;
        private bool _isArrowVisible;
        private string? _titleText;
        private ColumnContentGravity _titleTextGravity;
        /// <summary>
        /// Stays null until OnLayoutReady copies the title's initial color. While it is null,
        /// hiding the arrow leaves the title color as it is.
        /// </summary>
        private Color? _unselectedTitleColor;

        public TableHeaderItemWithSortingIconView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
            this.AddRippleEffect();
            _selectedTitleColor = ApplicationContext.Instance.Resources.GetColor(Resource.Color.table_column_root_sorting_color);
        }

        protected override int LayoutId => Resource.Layout.layout_table_header_item_with_sorting_icon;

        /// <summary>
        /// The getter reads the TextView itself, so it returns null before inflation even if a
        /// value was set. Until then the value lives only in _titleText.
        /// </summary>
        public string? TitleText
        {
            get
            {
                return Title?.Text;
            }
            set
            {
                _titleText = value;

                if (Title != null)
                {
                    Title.Text = _titleText;
                }
            }
        }

        public ColumnContentGravity TitleTextGravity
        {
            get
            {
                return _titleTextGravity;
            }
            set
            {
                _titleTextGravity = value;

                // Assumes Content sits in a FrameLayout. RowStart aligns it to start and vertical
                // center; every other gravity value aligns it to end and vertical center.
                if (Content != null)
                {
                    ((FrameLayout.LayoutParams)Content.LayoutParameters).Gravity = value == ColumnContentGravity.RowStart
                        ? GravityFlags.Start | GravityFlags.CenterVertical
                        : GravityFlags.End | GravityFlags.CenterVertical;
                }
            }
        }

        public bool ArrowPointsToBottom
        {
            get
            {
                return _arrowPointsToBottom;
            }
            set
            {
                _arrowPointsToBottom = value;

                if (Icon != null)
                {
                    // A 180-degree turn about the horizontal axis flips the arrow upside down; 0
                    // restores its drawn direction.
                    Icon.RotationX = _arrowPointsToBottom ? 180 : 0;
                }
            }
        }

        public bool IsArrowVisible
        {
            get
            {
                return _isArrowVisible;
            }
            set
            {
                _isArrowVisible = value;

                // Both Icon and Title must exist; if either is missing, only the field is updated.
                if (Icon != null && Title != null)
                {
                    Icon.Visibility = value.ToViewState();

                    if (value)
                    {
                        Title.SetTextColor(_selectedTitleColor);
                    }
                    else if (_unselectedTitleColor.HasValue)
                    {
                        Title.SetTextColor(_unselectedTitleColor.Value);
                    }
                }
            }
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The color must be captured before the replay below, because replaying IsArrowVisible
            // as true would switch the title to the selected color. The ??= keeps the first
            // capture if this runs again.
            _unselectedTitleColor ??= new Color(Title.CurrentTextColor);

            ResetAllPropertiesOnLayoutReady();
        }

        private void ResetAllPropertiesOnLayoutReady()
        {
            TitleText = _titleText;
            ArrowPointsToBottom = _arrowPointsToBottom;
            TitleTextGravity = _titleTextGravity;
            IsArrowVisible = _isArrowVisible;
        }

        /// <summary>
        /// These lookups also run on every access; Icon and Content are declared nullable, and the
        /// setters check all three before use.
        /// </summary>
        private TextView Title => base.FindViewById<TextView>(Resource.Id.tableHeaderItemWithSortingIcon_title_textView);
        private ImageView? Icon => base.FindViewById<ImageView>(Resource.Id.tableHeaderItemWithSortingIcon_icon_imageView);
        private ConstraintLayout? Content => base.FindViewById<ConstraintLayout>(Resource.Id.tableHeaderItemWithSortingIcon_content_layout);
    }
}
