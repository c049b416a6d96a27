/// <summary>
/// The four scroll directions along the vertical and horizontal axes.
/// </summary>
public enum ScrollDirection {
	Up,
	Down,
	Left,
	Right
}
