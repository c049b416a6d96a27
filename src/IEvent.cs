/// <summary>
/// An event the EventSystem hands to the listeners of its type.
/// </summary>
public interface IEvent
{
}
