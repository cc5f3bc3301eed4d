using Xunit;

// The battle tests run the player loop and the Mirror server/client, which are one per process: no two
// test collections run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
