/*
 * Drives the play-room mini-game through the scene helpers and checks what the cat, cameras,
 * menus, animator and audio show after each step. Each test starts from the freshly loaded scene
 * built by SceneTest and starts MiniGamePlay with Start. It then advances time with Run so that
 * staged transitions, such as the shutter closing and reopening, can finish before their results
 * are checked. The tests cover entering the room, the energy gate, a toy sub-game round trip,
 * teaser choice through the tool menu, and leaving for another game.
 */
using CatHotel;
using CatHotel.MiniGames;
using CatHotel.UI;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	[Fact]
	public void EnteringThePlayRoomWarpsTheCatAndTurnsItToTheCamera()
	{
		var play = Start<MiniGamePlay>();
		// These checks follow only the single 0.05 s step inside Start, so the warp, layer switch,
		// menu and camera change have to take effect at once rather than over time.
		Assert.True( CatAt( Playroom.CatAttachNode ) );
		Assert.False( Playroom.OverviewDecorationEnabled );
		Assert.Equal( CatAgent.WalkableLayer.Playroom, cat.WalkableLayers );
		Assert.Equal( CatState.MiniGamePlay, cat.State );
		Assert.True( Animating( "Play" ) );
		Assert.False( Animating( "LayBelly" ) );
		Assert.Equal( "MiniGamePlay", OpenMenu );
		Assert.True( ViewOn( Playroom.RoomCamera ) );
		Assert.Equal( CameraState.Type.Play, IsometricCamera.Instance.State.state );
		Assert.Equal( Playroom.RoomCamera.fieldOfView, Camera.main.fieldOfView );

		// The turn toward the camera is checked only after a further 0.3 s, once the game reports
		// itself running.
		Run( 0.3f );
		Assert.True( play.IsRunning );
		Vector3 toCamera = Camera.main.transform.position - cat.transform.position;
		// The height difference is dropped so the cat's forward is compared with the flat
		// direction to the camera; Unity's Vector3 == allows a small tolerance.
		toCamera.y = 0;
		Assert.True( cat.transform.forward == toCamera.normalized, cat.transform.forward.ToString() );
	}

	[Fact]
	public void ATiredCatLiesDownAndRefusesToys()
	{
		// Energy 19 fails the start check, and 20 at the end of the test passes it, so the
		// boundary lies between these two values.
		cat.Record.Energy = 19;
		var play = Start<MiniGamePlay>();
		Assert.True( Animating( "LayBelly" ) );
		Assert.Equal( MiniGameStartError.ToTired, play.CheckStart( cat ) );

		// With a tired cat, none of the three toy drops may leave the Selection state, switch the
		// menu or start a sound.
		play.OnLaserpointerDrop( null, null );
		play.OnSmasherDrop( null, null );
		play.OnTeaserDrop( null, null );
		// The teaser choice is still stored on the teaser game even though the start is refused.
		Assert.False( play.StartTeaserGame( TeaserItemType.FairyTeaser ) );
		Assert.Equal( TeaserItemType.FairyTeaser, Game<MiniGamePlayTeaser>().SelectedTeaserItem );
		Assert.Equal( CatEmotion.Tired, cat.UI.Emotion );
		Assert.Equal( MiniGamePlayState.Selection, play.CurrentPlayState );
		Assert.Equal( "MiniGamePlay", OpenMenu );
		Assert.Null( Playing );

		cat.Record.Energy = 20;
		Assert.Equal( MiniGameStartError.None, play.CheckStart( cat ) );
	}

	[Fact]
	public void AToyRunsBehindTheShutterAndComesBack()
	{
		var play = Start<MiniGamePlay>();
		Run( 0.3f );
		// Dropping the laser pointer hides the play menu and plays the subgoal sound before any
		// transition time has passed.
		play.OnLaserpointerDrop( null, null );
		Assert.Equal( MiniGamePlayState.Laserpointer, play.CurrentPlayState );
		Assert.Equal( "SubgoalSucceeded", Playing );
		Assert.False( UIMiniGamePlay.Instance.gameObject.activeSelf );

		// Each 0.3 s run covers one half of the shutter: it is closed while the camera and cat are
		// moved, then open once the laser game runs.
		Run( 0.3f );
		Assert.True( UIShutterMask.Instance.IsClosed );
		Assert.True( ViewOn( Playroom.LaserpointerCamera ) );
		Assert.True( CatAt( Playroom.CatAttachNodeLaserpointer ) );
		Run( 0.3f );
		Assert.False( UIShutterMask.Instance.IsClosed );
		var laser = Game<MiniGamePlayLaserpointer>();
		Assert.True( laser.IsRunning );
		Assert.Same( play, laser.ParentMiniGame );
		Assert.Same( laser, play.CurrentSubMiniGame );

		// The sound chosen depends only on the success flag.
		play.PlaySubMiniGameFinishedSound( false );
		Assert.Equal( "SubgoalFailed", Playing );
		play.PlaySubMiniGameFinishedSound( true );
		Assert.Equal( "Success", Playing );
		bool called = false;
		// After 0.3 s the callback has run with the shutter closed, the room camera and attach
		// node are back, and no sub-game is current; a further 0.3 s restores the menu and
		// selection.
		play.SubMiniGameFinished( () => called = true );
		Run( 0.3f );
		Assert.True( called && UIShutterMask.Instance.IsClosed );
		Assert.True( ViewOn( Playroom.RoomCamera ) );
		Assert.True( CatAt( Playroom.CatAttachNode ) );
		Assert.Null( play.CurrentSubMiniGame );
		Run( 0.3f );
		Assert.Equal( "MiniGamePlay", OpenMenu );
		Assert.Equal( MiniGamePlayState.Selection, play.CurrentPlayState );
		Assert.True( UIMiniGamePlay.Instance.selection.activeSelf );
	}

	[Fact]
	public void TheTeaserIsChosenInTheToolSelection()
	{
		var play = Start<MiniGamePlay>();
		string switched = null;
		// Records the menu switch as "previous>new" names.
		EventSystem.Instance.AddListener<MenuSwitchEvent>( e => switched = e.PreviousMenu.name + ">" + e.Menu.name );
		play.OnTeaserDrop( null, null );
		Assert.Equal( "MiniGamePlay>ToolSelection", switched );
		Assert.Equal( "ToolSelection", OpenMenu );
		Assert.False( UIMiniGamePlay.Instance.gameObject.activeSelf );
		Assert.Equal( ToolSelectionCategory.Teaser, UIToolSelection.Instance.Category );
		Assert.Equal( "MiniGamePlay", UIToolSelection.Instance.PreviousMenuName );

		// Unlike the tired case, the start succeeds and leaves Selection at once, but the cat
		// reaches the teaser node only after 0.6 s.
		Assert.True( play.StartTeaserGame( TeaserItemType.MouseTeaser ) );
		Assert.Equal( MiniGamePlayState.Teaser, play.CurrentPlayState );
		Assert.False( UIMiniGamePlay.Instance.selection.activeSelf );
		Run( 0.6f );
		Assert.True( CatAt( Playroom.CatAttachNodeTeaser ) );
		Assert.True( Game<MiniGamePlayTeaser>().IsRunning );
	}

	[Fact]
	public void LeavingRestoresTheCatsPlace()
	{
		Vector3 home = cat.transform.position;
		Start<MiniGamePlay>();
		// Going straight from play to the cat box undoes the play-room setup: position,
		// decoration, walkable layers and the Play animation.
		Start<MiniGameCatBox>();
		Assert.True( cat.transform.position == home );
		Assert.True( Playroom.OverviewDecorationEnabled );
		Assert.Equal( CatAgent.WalkableLayer.Mainroom | CatAgent.WalkableLayer.CatBox, cat.WalkableLayers );
		Assert.Equal( CatState.CatBox, cat.State );
		Assert.False( Animating( "Play" ) );

		// The state set before play is what remains after play hands over to MiniGameOutside.
		cat.SetState( CatState.Wander );
		Start<MiniGamePlay>();
		Start<MiniGameOutside>();
		Assert.Equal( CatState.Wander, cat.State );
	}

	[Fact]
	public void PettingKeepsTheCatInThePlayRoom()
	{
		Vector3 home = cat.transform.position;
		Start<MiniGamePlay>();
		// Petting keeps the cat at the play node with decoration hidden, only stopping the Play
		// animation.
		Start<MiniGamePet>();
		Assert.True( CatAt( Playroom.CatAttachNode ) );
		Assert.False( Animating( "Play" ) );
		Assert.False( Playroom.OverviewDecorationEnabled );

		// Re-entering play from here leaves the cat where it was warped, yet leaving for the cat
		// box still returns it to the first home.
		cat.Warp( new Vector3( 22, 0, 1 ), Quaternion.identity );
		Start<MiniGamePlay>();
		Assert.True( cat.transform.position == new Vector3( 22, 0, 1 ) );
		Assert.True( Animating( "Play" ) );
		Start<MiniGameCatBox>();
		Assert.True( cat.transform.position == home );
	}

	[Fact]
	public void LeavingWithoutANextGameOnlyWarns()
	{
		Start<MiniGamePlay>();
		// With a null next game, play stays in effect and the manager reports no current game.
		MiniGameManager.Instance.StartMiniGame( null, cat );
		Assert.Equal( CatState.MiniGamePlay, cat.State );
		Assert.True( CatAt( Playroom.CatAttachNode ) );
		Assert.Null( MiniGameManager.Instance.CurrentMiniGame );
	}
}
