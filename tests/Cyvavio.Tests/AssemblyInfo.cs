using Xunit;

// The app's singletons (ModelLocator, Application.Current, the server's registry) are shared: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
