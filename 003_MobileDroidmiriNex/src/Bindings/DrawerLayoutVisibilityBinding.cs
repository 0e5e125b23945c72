/*
 * Keeps a drawer layout's start-edge drawer and a nullable flag in step, in both directions by
 * default. SetValueImpl turns the source's value into an open or close call. The handlers hooked
 * in SubscribeToEvents report each opening or closing of the drawer back as true or false. Dispose
 * unhooks them only if they were hooked.
 */
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// True opens the drawer at the start edge, false closes it, null leaves it as it is; the
    /// user's opening and closing go back to the source in two-way mode.
    /// </summary>
    public class DrawerLayoutVisibilityBinding : MvxTargetBinding<DrawerLayout, bool?>
    {
        private bool _isSubscribed;

        public DrawerLayoutVisibilityBinding(DrawerLayout target)
            : base(target)
        {
        }

        public override BindingMode DefaultMode => BindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            Target.DrawerOpened += OnDrawerOpened;
            Target.DrawerClosed += OnDrawerClosed;
            // Marks that the handlers are attached, so Dispose detaches them only after this has
            // run.
            _isSubscribed = true;
        }

        protected override void SetValueImpl(DrawerLayout target, bool? value)
        {
            // The value is compared with true and with false rather than read as a bool, so null
            // takes neither branch.
            if (value == true)
            {
                target.OpenDrawer(GravityCompat.Start);
            }
            else if (value == false)
            {
                target.CloseDrawer(GravityCompat.Start);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_isSubscribed)
            {
                Target.DrawerOpened -= OnDrawerOpened;
                Target.DrawerClosed -= OnDrawerClosed;
            }
        }

        private void OnDrawerClosed(object sender, DrawerLayout.DrawerClosedEventArgs e)
        {
            FireValueChanged(false);
        }

        private void OnDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs e)
        {
            FireValueChanged(true);
        }
    }
}
