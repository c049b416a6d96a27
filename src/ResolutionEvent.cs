/// <summary>
/// Adds no members to GameEvent, so only its type carries meaning.
/// </summary>
public class ResolutionEvent : GameEvent
{
}
