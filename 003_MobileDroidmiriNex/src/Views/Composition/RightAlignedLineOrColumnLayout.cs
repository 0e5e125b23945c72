using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;

using AView = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Composition
{
    /// <summary>
    /// Lays out visible children right to left and wraps to a new line when a child no longer fits;
    /// Gone children take no space.
    /// </summary>
    [Register("mirinex.RightAlignedLineOrColumnLayout")]
    public class RightAlignedLineOrColumnLayout : ViewGroup
    {
        /// <summary>
        /// Tallest child seen so far; every wrap advances by this one value, so all lines share the
        /// same height.
        /// </summary>
        private int _lineHeight;

        public RightAlignedLineOrColumnLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public RightAlignedLineOrColumnLayout(Context context)
            : base(context)
        {
        }

        public RightAlignedLineOrColumnLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
	        
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int widthPadding = MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;
            int heightPadding = MeasureSpec.GetSize(heightMeasureSpec) - PaddingTop - PaddingBottom;
            
            int x = PaddingLeft;
            _lineHeight = 0;
            int y = PaddingTop;
            // Children get the available height as their limit only when the parent is AtMost;
            // otherwise they measure freely.
            var childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(heightPadding,
                MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost
                    ? MeasureSpecMode.AtMost
                    : MeasureSpecMode.Unspecified);
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                    continue;
                
                // Each child may be at most as wide as the inner width, so one child never needs
                // more than a full line.
                child.Measure(
                    MeasureSpec.MakeMeasureSpec(widthPadding, MeasureSpecMode.AtMost),
                    childHeightMeasureSpec);
                int childWidth = child.MeasuredWidth;
                var childHeight = child.MeasuredHeight;

                //Take how bit his the line so we can use it to add to the line height
                _lineHeight = Math.Max(_lineHeight, childHeight);

                //Find out if the width of the line(inc. this view) has exceeded the max width
                //if so then we need to jump to the next line
                if (x - PaddingLeft + childWidth > widthPadding)
                {
                    x = PaddingLeft; //move the left padding
                    y = y + _lineHeight;
                }

                x = x + childWidth;
            }

            // With an Unspecified or roomy AtMost height the view shrinks to its content, for
            // example two lines of 40 below a top padding of 8 give 88 plus the bottom padding.
            if (MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified || 
                MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost && y + _lineHeight < heightPadding)
            {
                heightPadding = y + _lineHeight - PaddingTop;
            }

            // The measured width is the full width, whatever the children need.
            SetMeasuredDimension(widthPadding + PaddingLeft + PaddingRight, heightPadding + PaddingTop + PaddingBottom);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // Children are placed from the right edge inward, so the first child ends up rightmost
            // on its line.
            int width = right - left - PaddingRight;
            int y = PaddingTop;

            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                    continue;

                int widthChild = child.MeasuredWidth;
                int heightChild = child.MeasuredHeight;

                int newX = width - widthChild;
                // Compares against the left padding, as when measuring.
                if (newX < PaddingLeft)
                {
                    width = right - left - PaddingRight;
                    y = y + _lineHeight;
                }

                // The child spans from its left edge up to the current right edge, then the right
                // edge moves left by its width.
                child.Layout(width - widthChild, y, width, y + heightChild);
                width = width - widthChild;
            }
        }
    }
}
