// The tests share one UI thread and static settings of the library: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
