namespace Core.Framework.Extension.Threading
{
    public interface ISynchronizationEventFactory
    {
        /// <summary>
        /// Gives an event that, once set, stays set until it is reset.
        /// </summary>
        ISynchronizationEvent CreateManualResetEvent();
    }
}
