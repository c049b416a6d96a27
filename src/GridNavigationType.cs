/// <summary>
/// Direction of one step through a grid: previous or next.
/// </summary>
public enum GridNavigationType {
	Previous,
	Next
}
