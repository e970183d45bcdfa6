using System;

namespace SplitTesting {
    /// <summary>
    /// Marks code that goes away together with the named split test.
    /// </summary>
    public class ShouldBeRemovedWithExperimentAttribute : Attribute {
        public ShouldBeRemovedWithExperimentAttribute(Type splitTestType) {
            SplitTestType = splitTestType;
        }

        public Type SplitTestType { get; }
    }
}
