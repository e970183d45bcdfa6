using System;
using System.Collections.Generic;

namespace SplitTesting {
    /// <summary>
    /// The split tests that the program has added, one per type.
    /// </summary>
    public static class SplitTests {
        private static readonly Dictionary<Type, ISplitTest> AddedTests = new Dictionary<Type, ISplitTest>();

        /// <summary>
        /// Adds the test, replacing an earlier test of the same type.
        /// </summary>
        public static void Add(ISplitTest splitTest) {
            AddedTests[splitTest.GetType()] = splitTest;
        }

        /// <summary>
        /// The added test of type T, or a new test that is neither added nor rolled.
        /// </summary>
        public static T Get<T>() where T : ISplitTest, new() {
            ISplitTest splitTest;
            return AddedTests.TryGetValue(typeof(T), out splitTest) ? (T)splitTest : new T();
        }

        /// <summary>
        /// True only when this very test was added and rolled with the group.
        /// </summary>
        public static bool AddedAndRolledWith(this ISplitTest splitTest, SplitTestGroup group) {
            ISplitTest addedTest;
            return AddedTests.TryGetValue(splitTest.GetType(), out addedTest)
                && addedTest == splitTest
                && splitTest.CurrentGroup == group;
        }
    }
}
