/*
 * Shows a live collection of link view models as tappable HTML links in a text view. SetValueImpl
 * moves the change subscription from the old collection to the new one, and any change in the
 * collection rebuilds the whole text. Dispose drops the subscription.
 */
using System.Collections.Specialized;
using System.Linq;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using Core.Binding.Bindings.Target;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the links of the collection, one a line, each as a link a touch opens, and follows the
    /// collection's changes.
    /// </summary>
    public class HyperlinkUIThreadCollectionBinding : MvxTargetBinding<TextView, UIThreadCollection<IHyperlinkViewModel>>
    {
        /// <summary>
        /// The collection currently subscribed to; only changes in this collection redraw the text.
        /// </summary>
        private UIThreadCollection<IHyperlinkViewModel> _links;

        public HyperlinkUIThreadCollectionBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, UIThreadCollection<IHyperlinkViewModel> value)
        {
            // The previous collection is unhooked first so it can no longer redraw the view after
            // it has been replaced.
            if (_links != null)
            {
                _links.CollectionChanged -= OnCollectionChanged;
            }

            _links = value;

            if (_links != null)
            {
                _links.CollectionChanged += OnCollectionChanged;
            }

            ShowLinks(target);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_links != null)
            {
                _links.CollectionChanged -= OnCollectionChanged;
                _links = null;
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Every kind of change (add, remove, move or reset) triggers the same full redraw. Nothing
        /// happens once Target is null.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Target != null)
            {
                ShowLinks(Target);
            }
        }

        private void ShowLinks(TextView target)
        {
            // Example: two links give <a href="u1">A</a><br/><a href="u2">B</a>. A null collection
            // gives empty text.
            var html = _links == null
                ? string.Empty
                : string.Join("<br/>", _links.Select(l => $"<a href=\"{l.Url}\">{l.Text}</a>"));
            target.TextFormatted = Html.FromHtml(html, FromHtmlOptions.ModeLegacy);
            // Without LinkMovementMethod the anchors would still be shown, but tapping them would
            // not open them.
            target.MovementMethod = LinkMovementMethod.Instance;
        }
    }
}
