/*
 * Movement method that opens links tapped in a text view. Down and up touches over a URLSpan are
 * consumed. On up, its URL is opened with an ACTION_VIEW intent if an activity resolves it;
 * otherwise the URL is copied to the clipboard, without its mailto: prefix, and shown in a toast.
 * All other touches go to Touch.OnTouchEvent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Core.Framework.Extension.Application;
using Java.Lang;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Services;
using Android.Content.PM;
using Android.Net;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class ConfirmationDialogFragmentLinkMovementMethod : BaseMovementMethod
    {
        public override bool OnTouchEvent(TextView textView, ISpannable spannable, MotionEvent motionEvent)
        {
            var action = motionEvent?.Action;
            if (action != MotionEventActions.Up &&
                action != MotionEventActions.Down)
            {
                return Touch.OnTouchEvent(textView, spannable, motionEvent);
            }

            var urlSpan = GetUrlSpan(textView, spannable, motionEvent);
            if (urlSpan == null)
            {
                // Plain-text touches still reach Touch, but returning false leaves the event
                // unconsumed.
                Touch.OnTouchEvent(textView, spannable, motionEvent);
                return false;
            }

            HandleUrlSpan(textView, spannable, action, urlSpan);
            return true;
        }

        static URLSpan GetUrlSpan(TextView textView, ISpanned spanned, MotionEvent motionEvent)
        {
            var offset = textView.GetOffset(motionEvent);
            var urlSpans = spanned?.GetSpans(offset, offset, Class.FromType(typeof(ClickableSpan)));
            // Only the first clickable span counts; one that is not a URLSpan yields null and is
            // handled like plain text.
            return urlSpans is { Length: > 0 }
                ? urlSpans[0] as URLSpan
                : null;
        }

        static void HandleUrlSpan(View view, ISpannable spannable, MotionEventActions? motionEventActions, URLSpan urlSpan)
        {
            // The down event is consumed without action, so the link opens once, on the matching
            // up.
            if (motionEventActions != MotionEventActions.Up ||
                view == null)
            {
                return;
            }

            var viewIntent = new Intent(Intent.ActionView);
            viewIntent.SetData(Android.Net.Uri.Parse(urlSpan.URL));

            var manager = view.Context?.PackageManager;
            if (manager != null && viewIntent.ResolveActivityInfo(manager, 0) != null)
            {
                view.Context?.StartActivity(viewIntent);
                return;
            }

            // Every mailto: occurrence is removed, so only the address part is copied and shown.
            var text = urlSpan.URL?.Replace("mailto:", "");

            var copyService = Resolver.Instance.Resolve<ICopyTextToClipboardService>();
            copyService.CopyToClipboard(text);

            Toast.MakeText(view.Context, string.Format(Mobile.LocalizedStrings.MobileStrings._0_WasCopiedToClipboard, text), ToastLength.Long)?.Show();
        }
    }
}
