/*
 * Checks that the funnel-start event carries no data: its type declares no public properties.
 */
using Analytics;
using Analytics.Events.FVC;
using Xunit;

namespace Enterprise.Tests
{
    public class AnalyticsEventTests
    {
        [Fact]
        public void FunnelStartIsAnEventWithNoData()
        {
            IEvent funnelStart = new StartFunnelDravoto2025Event();

            Assert.Empty(funnelStart.GetType().GetProperties());
        }
    }
}
