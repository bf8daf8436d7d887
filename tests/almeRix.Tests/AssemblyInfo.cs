using Xunit;

// The add-in keeps its state in static members of App: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
