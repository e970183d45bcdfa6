/*
 * A two-group split test. It is rolled by calling Init with one of the shared Groups instances and
 * then registered with SplitTests.Add. The tests show that once it is added and rolled with
 * Enabled, the foundling trial highlights every feature.
 */
using System.Collections.Generic;

namespace SplitTesting.Tests
{
    public class TrialWithAllFeaturesSplitTest : ISplitTest
    {
        public SplitTestGroup CurrentGroup { get; private set; }

        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public string Identifier { get; } = "TrialWithAllFeatures";
        public string StorageKey { get; } = "trialWithAllFeatures";
        public string PaymentParametersIdentifier { get; } = "TrialWithAllFeatures";

        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[] {
            Groups.Enabled,
            Groups.Disabled,
        };

        public class Groups
        {
            /// <summary>
            /// AddedAndRolledWith compares CurrentGroup by reference, so callers pass these shared
            /// fields rather than new groups with the same name.
            /// </summary>
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
