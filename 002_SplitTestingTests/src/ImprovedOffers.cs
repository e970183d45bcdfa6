/*
 * Reports improved offers as enabled when either of two configuration toggles is on, querying both
 * toggles again on every read.
 */
namespace SplitTesting.Tests {
    public static class ImprovedOffers {
        static bool FVCImprovedOffers => Toggling.Configuration.IsEnabled<Toggling.HolidayOffersModeConfigToggle>();
        static bool FVCDImprovedOffers => Toggling.Configuration.IsEnabled<Toggling.FoundlingBuildConfigToggle>();
        public static bool IsEnabled => FVCImprovedOffers || FVCDImprovedOffers;
    }
}
