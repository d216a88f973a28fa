using Xunit;

// The native stand-in keeps process-wide state (the active sender, the GL objects), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
