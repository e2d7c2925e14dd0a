using Xunit;

// The services share static state (SDK singleton, JSON defaults, settings), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
