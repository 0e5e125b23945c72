// Stand-in for the Android device and its .NET bindings: the resources of a view's context.
namespace Android.Views
{
    public partial class View
    {
        public Android.Content.Res.Resources Resources => Context.Resources;
    }
}
