// The parts keep static state (caches, the text lookup, the log): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
