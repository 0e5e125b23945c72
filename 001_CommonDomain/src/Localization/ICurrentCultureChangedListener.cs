/*
 * Callback contract invoked with no arguments when the current culture changes.
 */
namespace Common.Domain.Localization
{
    public interface ICurrentCultureChangedListener
    {
        void OnCurrentCultureChanged();
    }
}
