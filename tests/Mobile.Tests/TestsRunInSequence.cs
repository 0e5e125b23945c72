using Xunit;

// The app keeps its containers in static resolvers, which tests set; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
