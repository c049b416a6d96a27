/*
 * Base for the scene tests. The constructor loads the hotel scene for each test, keeps the cat it
 * returns and advances the engine by 0.05 s, and Dispose resets the engine loop so that the next
 * test starts fresh. The helpers start games and read the menu, audio, camera and cat placement
 * for the assertions.
 */
using System;
using CatHotel;
using CatHotel.MiniGames;
using elbeRo.UI.Menu;
using UnityEngine;

/// <summary>
/// A test on the start's scene, with the player's actions as the host takes them.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly CatAgent cat;

	protected SceneTest()
	{
		cat = HotelStart.Load();
		EngineLoop.Step( 0.05f );
	}

	public void Dispose() { EngineLoop.Reset(); }

	protected static T Game<T>() where T : class, IMiniGame { return MiniGameManager.GetMiniGame<T>(); }

	protected T Start<T>() where T : class, IMiniGame
	{
		T game = Game<T>();
		// The cat box game targets the cat's box, every other game targets the cat itself.
		MiniGameManager.Instance.StartMiniGame( game, game is MiniGameCatBox ? (IMiniGameTarget)cat.CatBox : cat );
		// One step lets the start take effect before the test makes its assertions.
		EngineLoop.Step( 0.05f );
		return game;
	}

	protected static void Run( float seconds ) { EngineLoop.Run( seconds ); }

	/// <summary>
	/// Null when no menu is open.
	/// </summary>
	protected static string OpenMenu { get { Menu menu = MenuManager.Instance.CurrentMenu; return menu ? menu.name : null; } }

	protected static Playroom Playroom { get { return DecorationManager.Instance.Playroom; } }

	protected static Medicalroom Medicalroom { get { return DecorationManager.Instance.Medicalroom; } }

	protected bool Animating( string parameter ) { return cat.GetComponent<Animator>().GetBool( parameter ); }

	/// <summary>
	/// Null while nothing is playing, otherwise the name of the current clip.
	/// </summary>
	protected static string Playing { get { AudioSource source = AudioManager.Instance.source; return source.isPlaying ? source.clip.name : null; } }

	/// <summary>
	/// Compares both position and rotation, using Unity's tolerant equality.
	/// </summary>
	protected static bool ViewOn( Camera camera ) { return Camera.main.transform.position == camera.transform.position && Camera.main.transform.rotation == camera.transform.rotation; }

	protected bool CatAt( Transform node ) { return cat.transform.position == node.position && cat.transform.rotation == node.rotation; }
}
