using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// A sound of the game.
	/// </summary>
	public class AudioObject : ScriptableObject
	{
		public AudioClip clip;
	}
}
