using Xunit;

// The tests share one database and the static Funs.RootPath: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
