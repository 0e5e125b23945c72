namespace Mobile.Droid.miriNex
{
    public partial class Resource
    {
        /// <summary>
        /// Layouts that the code names with capitals: aapt takes lower-case file names only, so each
        /// is the id of its file in lower case.
        /// </summary>
        public partial class Layout
        {
            public const int QuickTradeButtonLayout = quicktradebuttonlayout;
        }
    }
}
