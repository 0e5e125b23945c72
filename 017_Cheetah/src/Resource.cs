namespace Cheetah
{
    /// <summary>
    /// The resource ids of the chart library. Its resources are merged into the app's, so each id
    /// is the app's id of the same name.
    /// </summary>
    public partial class Resource
    {
        public partial class Color
        {
            public const int chart_panel_target_sales_green = Mobile.Droid.miriNex.Resource.Color.chart_panel_target_sales_green;
            public const int chart_panel_target_sales_red = Mobile.Droid.miriNex.Resource.Color.chart_panel_target_sales_red;
            public const int grayIndicatorColor = Mobile.Droid.miriNex.Resource.Color.grayIndicatorColor;
        }
    }
}
