// The operation map of OperationRunner is one static container for the process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
