// The tests share process-wide state (the settings file, the dialogs, the web proxy): they run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
