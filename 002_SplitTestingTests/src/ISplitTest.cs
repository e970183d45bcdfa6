using System.Collections.Generic;

namespace SplitTesting {
    /// <summary>
    /// A split test: its groups, and the group it was rolled with by Init.
    /// </summary>
    public interface ISplitTest {
        SplitTestGroup CurrentGroup { get; }

        void Init(SplitTestGroup currentGroup);

        string Identifier { get; }
        string StorageKey { get; }
        string PaymentParametersIdentifier { get; }

        IEnumerable<SplitTestGroup> TestGroups { get; }
    }
}
