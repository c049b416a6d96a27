/// <summary>
/// Four swipe directions, not flags, so a value names exactly one direction.
/// </summary>
public enum SwipeDirection
{
	Left,
	Right,
	Up,
	Down
}
/// <summary>
/// A swipe's progress: Idle at 0, then Running, then Finished.
/// </summary>
public enum SwipeState
{
	Idle,
	Running,
	Finished
}
