/*
 * A plain decorated recycler view. Its XML constructor installs a DecoratedRecyclerViewAdapter
 * built from the base class's header, footer and item template ids, and passes the view itself as
 * the events listener. Because of that, OnItemBound calls from the adapter update
 * LastBoundItemPosition.
 */
using System;
using Mobile.Droid.Infrastructure.Services;
using Android.Runtime;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    [Register("mirinex.DecoratedRecyclerView")]
    public sealed class DecoratedRecyclerView : DecoratedRecyclerViewBase
    {
        /// <summary>
        /// The JNI constructor wraps an existing Java instance and creates no adapter.
        /// </summary>
        public DecoratedRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public DecoratedRecyclerView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            Adapter = new DecoratedRecyclerViewAdapter(context, HeaderId, FooterId, this)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(ListItemTemplateId)
            };
        }
    }
}
