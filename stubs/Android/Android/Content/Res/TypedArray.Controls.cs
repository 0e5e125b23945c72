// Stand-in for the Android device and its .NET bindings: resource references of a layout element.
namespace Android.Content.Res
{
    public partial class TypedArray
    {
        /// <summary>
        /// The id that the attribute's reference (app:x="@layout/row") names, or the default.
        /// </summary>
        public int GetResourceId(int index, int defValue)
        {
            var id = _resources.IdOf(_references[index]);
            return id == 0 ? defValue : id;
        }
    }
}
