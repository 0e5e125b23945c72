namespace Mobile.Infrastructure.Services
{
    public interface IGarbageCollectionService
    {
        void CollectGarbage();

        void WaitForPendingFinalizers();
    }
}
