/*
 * Callback contract that is passed the provider whose ready state changed.
 */
namespace Common.Domain.Application.Ready
{
    public interface IIsReadyChangedListener
    {
        void OnIsReadyChanged(IReadyStatusProvider sender);
    }
}
