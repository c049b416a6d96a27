/*
 * An asset that is identified by a string Id.
 */
namespace elbeRo.Database
{
	public interface IIdAsset
	{
		string Id { get; }
	}
}
