/*
 * Extension helpers for Android views. They cover click binding, layout gravity, alpha and
 * fade-in, enlarging a touch area, screen-space hit tests, ripple backgrounds and resource colors.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using Common.Domain.Application;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.ViewModels.Extensions;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewExtensions
    {
        public static ViewClickListener PrebindClick(this View view, IMobileCommand command)
        {
            return new ViewClickListener(view, command);
        }

	    public static void UpdateGravity(this View view, GravityFlags gravityFlags)
	    {
            // The new FrameLayout params copy only the width and height, so margins and other
            // fields of the previous params are not carried over.
            var layoutParams = new FrameLayout.LayoutParams(view.LayoutParameters.Width, view.LayoutParameters.Height)
            {
                Gravity = gravityFlags
            };

            view.LayoutParameters = layoutParams;
        }

        public static void SetNonTransparent(this View view, Context context)
        {
            // The alpha comes from a dimension resource, read as a float with references resolved.
            var typedValue = new TypedValue();
            
            context
                .Resources
                .GetValue(Resource.Dimension.view_opaque_alpha, typedValue, true);

            view.Alpha = typedValue.Float;
        }
        public static void SetVisible(this View view)
        {
	        // The view starts fully transparent and fades to alpha 1 after it becomes visible.
	        view.Alpha = 0;
	        view.Visibility = true.ToViewState();
                        
	        view.Animate().Alpha(1);
        }
        
        public static void IncreaseTapableAreaForOnlyOneViewInParent(this View view, double extraTapAreaSizeInDiu)
        {
            // The handler is declared as null first so the lambda can refer to itself and
            // unsubscribe.
            EventHandler<View.LayoutChangeEventArgs> onLayoutChange = null;

            onLayoutChange = (sender, args) =>
            {
                // The size is converted to pixels on each layout pass, before the parent and hit
                // rect are checked.
                int easyTapAreaSizeInPix = extraTapAreaSizeInDiu.ToPixels().ToInt();
                var parentView = (View)view.Parent;
                
                if (parentView == null)
                {
                    return;
                }

                var bounds = new Rect();

                view.GetHitRect(bounds);

                // An empty hit rect means the view has not been laid out yet. The handler stays
                // subscribed and tries again on the next layout.
                if (bounds.IsEmpty)
                {
                    return;
                }
                    
                // The rect grows by the same amount on every side. A hit rect of (100,200,150,250)
                // with a 10px extra becomes (90,190,160,260).
                bounds.Left -= easyTapAreaSizeInPix;
                bounds.Top -= easyTapAreaSizeInPix;
                bounds.Right += easyTapAreaSizeInPix;
                bounds.Bottom += easyTapAreaSizeInPix;

                // A parent holds only one TouchDelegate, so calling this for a second child
                // replaces the first child's enlarged area.
                parentView.TouchDelegate = new TouchDelegate(bounds, view);

                // After the first successful setup the handler detaches, so later layout changes
                // do not update the area.
                view.LayoutChange -= onLayoutChange;
            };

            view.LayoutChange += onLayoutChange;
        }

        public static bool IsTapped(this View view, MotionEvent motionEvent)
        {
            return view.ContainsPoint(motionEvent.RawX, motionEvent.RawY);
        }

        public static bool ContainsPoint(this View view, float x, float y)
        {
            // A new array is made on each call. The rectangle is in screen coordinates, which
            // matches the RawX/RawY values that IsTapped passes in.
            var sharedUninitializedLocationStorage = new int[2];
            return ViewPositionUtilities.GetViewRectangleOnScreen(view, sharedUninitializedLocationStorage).Contains((int)x, (int)y);
        }

        public static bool IsTappedOutside(this View view, MotionEvent motionEvent)
        {
            return !view.IsTapped(motionEvent);
        }

        public static void AddRippleEffect(this View view)
        {
            view.Focusable = true;
            view.Clickable = true;
            
            var typedValue = new TypedValue();
            // SelectableItemBackground is resolved from the application theme, not the view's
            // context theme, and its resource id becomes the background.
            ApplicationContext.Instance.Theme.NotNull().ResolveAttribute(Android.Resource.Attribute.SelectableItemBackground, typedValue, true);
            
            view.SetBackgroundResource(typedValue.ResourceId);
        }
        
        public static Android.Graphics.Color GetColorById(this View view, int resourceId)
        {
            return new Android.Graphics.Color(ContextCompat.GetColor(view.Context, resourceId));
        }
	}
}
