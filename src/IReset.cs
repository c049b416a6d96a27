/// <summary>
/// Returns an object to its starting state.
/// </summary>
public interface IReset
{
	void DoReset();
}
