/*
 * Declares an event type that carries no data and can be used wherever IEvent is expected.
 */
namespace Analytics.Events.FVC
{
    public class StartFunnelDravoto2025Event: IEvent
    {
        public StartFunnelDravoto2025Event()
        {

        }
    }
}
