/// <summary>
/// Level contract: numeric id, Scene string, writable unlock flag, read-only visibility.
/// </summary>
public interface ILevel {
	int Id { get; }

	string Scene { get; }
	
	bool IsUnlocked { get; set; }

	bool IsVisible { get; }
}
