namespace Analytics
{
    /// <summary>
    /// An analytics event; the event's type tells what happened.
    /// </summary>
    public interface IEvent
    {
    }
}
