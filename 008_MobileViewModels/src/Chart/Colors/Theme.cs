/*
 * The two chart color themes.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public enum Theme
    {
        Light,
        Dark
    }
}
