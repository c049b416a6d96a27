using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// Plays the game's sounds.
	/// </summary>
	public class AudioManager : MonoBehaviourSingleton<AudioManager>
	{
		public AudioSource source;

		/// <summary>
		/// Plays the object's clip on the given source, or on the manager's own.
		/// </summary>
		public static void Play( AudioObject audio, AudioSource on = null )
		{
			AudioSource player = on ?? Instance.source;
			player.clip = audio.clip;
			player.Play();
		}
	}
}
