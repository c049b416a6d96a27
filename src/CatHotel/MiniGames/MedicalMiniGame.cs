/*
 * The kinds of medical game, and its states from None to Complete.
 */
namespace CatHotel.MiniGames
{
	public enum MedicalMiniGameType
	{
		CheckIn,
		Treatment,
		Tutorial
	}

	public enum MiniGameMedicalState
	{
		None,
		CheckIn,
		Treating,
		Complete
	}
}
