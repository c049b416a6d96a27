/// <summary>
/// An object the ObjectPoolManager reuses; it clears itself when given back.
/// </summary>
public interface IPoolObject
{
	void OnReturnedToPool();
}
