using Xunit;

// SplitTests and Configuration are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
