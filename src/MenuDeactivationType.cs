/// <summary>
/// How a menu is taken down: not at all, deactivated or hidden.
/// </summary>
public enum MenuDeactivationType {
	None,
	Deactivate,
	Hide
}
