using Xunit;

// The forms' tests share Mono's drawing library and the event logger's data mode is one static
// value, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
