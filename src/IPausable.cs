/// <summary>
/// Marks what the game's pause reaches.
/// </summary>
public interface IPausable
{
}
