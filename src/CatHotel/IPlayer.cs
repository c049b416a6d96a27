/*
 * Exposes a player's PlayerRecord through a read-only property.
 */
namespace CatHotel
{
	public interface IPlayer
	{
		PlayerRecord Record { get; }
	}
}
