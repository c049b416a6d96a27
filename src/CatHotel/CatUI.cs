using CatHotel.UI;

namespace CatHotel
{
	/// <summary>
	/// What shows over the cat.
	/// </summary>
	public class CatUI : CachedMonoBehaviour
	{
		public CatEmotion Emotion { get; private set; }

		public void ShowEmotion( CatEmotion emotion )
		{
			Emotion = emotion;
		}
	}
}
