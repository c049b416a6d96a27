/*
 * Exposes a float weight for weighted random choices.
 */
namespace elbeRo
{
	public interface IHasRandomWeight
	{
		float RandomWeight { get; }
	}
}
