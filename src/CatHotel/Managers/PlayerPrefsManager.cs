using UnityEngine;

namespace CatHotel.Managers
{
	/// <summary>
	/// Typed access to the player's preferences.
	/// </summary>
	public static class PlayerPrefsManager
	{
		public static bool GetBool( string key, bool defaultValue )
		{
			return PlayerPrefs.GetInt( key, defaultValue ? 1 : 0 ) != 0;
		}

		/// <summary>
		/// Stores the value; saveNow writes the preferences at once.
		/// </summary>
		public static void SetBool( string key, bool value, bool? saveNow = null )
		{
			PlayerPrefs.SetInt( key, value ? 1 : 0 );
			if ( saveNow == true )
				PlayerPrefs.Save();
		}
	}
}
