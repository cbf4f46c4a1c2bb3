// The tests share one listener port, the app's static update configuration and open forms.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
