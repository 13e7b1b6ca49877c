using Xunit;

// The tests share the program's static state (the loaded configuration, log files, services).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
