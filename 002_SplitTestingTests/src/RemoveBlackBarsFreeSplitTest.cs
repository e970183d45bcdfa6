/*
 * Describes a split test with two groups, Enabled and Disabled, through the ISplitTest members.
 * Init records the group that the caller supplies, and TestGroups exposes the shared static group
 * instances.
 */
using System.Collections.Generic;

namespace SplitTesting.Tests
{
    public class RemoveBlackBarsFreeSplitTest : ISplitTest
    {
        public SplitTestGroup CurrentGroup { get; private set; }

        /// <summary>
        /// Until Init runs, CurrentGroup stays null.
        /// </summary>
        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public string Identifier { get; } = "RemoveBlackBarsFree";
        public string StorageKey { get; } = "removeBlackBarsFree";
        public string PaymentParametersIdentifier { get; } = "RemoveBlackBarsFree";

        /// <summary>
        /// Holds the same static objects that Groups defines, listed Enabled first.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[] {
            Groups.Enabled,
            Groups.Disabled,
        };

        public class Groups
        {
            public static SplitTestGroup Enabled = new SplitTestGroup("Enabled");
            public static SplitTestGroup Disabled = new SplitTestGroup("Disabled");
        }
    }
}
