/// <summary>
/// Lifecycle state of a menu; Deactivated is zero and so the default.
/// </summary>
public enum MenuState {
	Deactivated,
	Pending,
	Active
}
