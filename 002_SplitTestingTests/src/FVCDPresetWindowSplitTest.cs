/*
 * Describes a two-group split test, new preset window versus default, as an ISplitTest; Init
 * records the caller's assigned group in CurrentGroup, which stays null until Init runs.
 */
using System.Collections.Generic;

namespace SplitTesting.Tests {
    public class FVCDPresetWindowSplitTest : ISplitTest {
        public SplitTestGroup CurrentGroup { get; private set; }

        public void Init(SplitTestGroup currentGroup) {
            this.CurrentGroup = currentGroup;
        }

        public string Identifier { get; } = "FVCDPresetWindow";
        public string StorageKey { get; } = "fvcdPresetWindow";
        public string PaymentParametersIdentifier { get; } = "FVCDPresetWindow";

        /// <summary>
        /// Built per instance from the static Groups fields, so it holds whatever those fields
        /// reference when the instance is constructed.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[] {
            Groups.NewPresetWindow,
            Groups.Default,
        };

        public class Groups {
            public static SplitTestGroup NewPresetWindow = new SplitTestGroup("NewPresetWindow");
            public static SplitTestGroup Default = new SplitTestGroup("Default");
        }
    }
}
