/// <summary>
/// A world holding TLevel levels, with its own id, unlock flag and visibility.
/// </summary>
public interface IWorld<TLevel> where TLevel: ILevel {
	int Id { get; }

	TLevel[] Level { get; }
	
	bool IsUnlocked { get; set; }

	bool IsVisible { get; }
}
