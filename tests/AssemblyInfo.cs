using Xunit;

// The API keeps its implementations in statics, as the CAD host does, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
