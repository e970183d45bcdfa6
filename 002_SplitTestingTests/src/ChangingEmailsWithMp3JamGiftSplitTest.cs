namespace SplitTesting.Tests
{
    /// <summary>
    /// Named by ShouldBeRemovedWithExperiment on the shopping cart texts.
    /// </summary>
    public class ChangingEmailsWithMp3JamGiftSplitTest
    {
    }
}
