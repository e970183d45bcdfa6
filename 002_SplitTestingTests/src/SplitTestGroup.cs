namespace SplitTesting {
    /// <summary>
    /// A group of a split test. Groups are compared by reference, as the shared instances in each
    /// test's Groups class.
    /// </summary>
    public class SplitTestGroup {
        public SplitTestGroup(string name) {
            Name = name;
        }

        public string Name { get; }
    }
}
