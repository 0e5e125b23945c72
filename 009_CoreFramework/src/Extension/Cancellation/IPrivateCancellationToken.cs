namespace Core.Framework.Extension.Cancellation
{
    /// <summary>
    /// The owner's side of a cancellation token: it cancels, and hands out only its public side.
    /// </summary>
    public interface IPrivateCancellationToken
    {
        IPublicCancellationToken PublicToken { get; }

        void Cancel();

        /// <summary>
        /// Cancels unless already cancelled.
        /// </summary>
        void TryCancel();
    }
}
