/*
 * Lists the three selectable themes, numbered implicitly from zero in declaration order.
 */
namespace Common.Domain.Application.Themes
{
    public enum Theme
    {
        Light,
        Dark,
        LightBlue
    }
}
