// Stand-in for the Android device and its .NET bindings: the label of a text field.
namespace Google.Android.Material.TextField
{
    public partial class TextInputLayout
    {
        /// <summary>
        /// The label shown over the field.
        /// </summary>
        public string Hint { get; set; }
    }
}
