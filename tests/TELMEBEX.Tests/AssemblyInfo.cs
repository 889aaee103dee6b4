using Xunit;

// The program keeps its state in statics (PubShare.dtable, BusinessRule.RecordCount, ...).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
