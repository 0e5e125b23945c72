// Stand-in for the Android device and its .NET bindings: a view that holds views.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Holds its children in order. A child added to a group that is attached to a window is
    /// attached too, and a removed one is detached. Changed on the UI thread and read from any (a
    /// host's test): each change puts a new array in place of the one before.
    /// </summary>
    public abstract partial class ViewGroup : View, IViewParent
    {
        private View[] _children = Array.Empty<View>();

        #region Constructors

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion

        public int ChildCount => _children.Length;

        #region Public Methods

        public virtual void AddView(View child) => AddView(child, -1, null);

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
            {
                // Android throws Java.Lang.IllegalStateException here, while this stub throws
                // InvalidOperationException, so code that catches the Java type will not catch it.
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            child.LayoutParameters = @params ?? child.LayoutParameters ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            child.Parent = this;
            var children = _children.ToList();
            children.Insert(index < 0 ? children.Count : index, child);
            _children = children.ToArray();
            // Unlike Android, this stub never requests a layout or invalidates after adding, so no
            // measure or layout pass follows the change.
            if (IsAttachedToWindow)
            {
                child.DispatchAttachedToWindow();
            }
        }

        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Context, attrs);
        }

        public View GetChildAt(int index)
        {
            var children = _children;
            return index >= 0 && index < children.Length ? children[index] : null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children)
            {
                RemoveView(child);
            }
        }

        public virtual void RemoveView(View view)
        {
            var kept = _children.Where(child => child != view).ToArray();
            if (kept.Length < _children.Length)
            {
                _children = kept;
                if (view.IsAttachedToWindow)
                {
                    view.DispatchDetachedFromWindow();
                }

                view.Parent = null;
            }
        }

        #endregion

        #region Internal Methods

        internal override View FindViewTraversal(int id)
        {
            if (id == Id)
            {
                return this;
            }

            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (var child in _children)
            {
                // A child added while the group itself was attaching is attached already.
                if (!child.IsAttachedToWindow)
                {
                    child.DispatchAttachedToWindow();
                }
            }
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var child in _children)
            {
                child.DispatchDetachedFromWindow();
            }

            base.DispatchDetachedFromWindow();
        }

        #endregion

        /// <summary>
        /// A child's width and height in pixels, or MatchParent / WrapContent.
        /// </summary>
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(Context c, IAttributeSet attrs)
                : this(SizeOf(XmlAttributeSet.Get(attrs, c, "layout_width")), SizeOf(XmlAttributeSet.Get(attrs, c, "layout_height")))
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }

            private static int SizeOf(string value)
            {
                switch (value)
                {
                    // Android throws when layout_width or layout_height is missing from the
                    // attributes, but this stub takes a missing value as WrapContent.
                    case null:
                    case "wrap_content":
                        return WrapContent;
                    case "match_parent":
                    case "fill_parent":
                        return MatchParent;
                    default:
                        return (int)Resources.PixelsOf(value);
                }
            }
        }
    }
}
