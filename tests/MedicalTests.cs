/*
 * Tests drive the medical mini-game through check-in, treatment, the first-start tutorial and
 * leaving, on the scene SceneTest provides with one cat. The constructor gives the game three
 * named sounds, so Playing can be compared with a clip name, and counts OnMedicalDropped calls in
 * drops. Enter sets the game type before starting the game and steps one 0.05 s frame; Run then
 * advances time so delayed steps fire, and the tests check state on both sides of those delays.
 */
using System;
using CatHotel;
using CatHotel.GlobalQuests;
using CatHotel.Managers;
using CatHotel.MiniGames;
using CatHotel.UI;
using UnityEngine;
using Xunit;

public class MedicalTests : SceneTest
{
	readonly MiniGameMedical medical;
	int drops;

	public MedicalTests()
	{
		medical = Game<MiniGameMedical>();
		// Each clip is one second of mono audio, 44100 samples at 44100 Hz, named after the sound
		// the tests assert.
		AudioObject Sound( string name ) { var a = ScriptableObject.CreateInstance<AudioObject>(); a.clip = AudioClip.Create( name, 44100, 1, 44100, false ); return a; }
		Loader.Load( medical, ( "analyzeToolSound", Sound( "Analyze" ) ), ( "treatPillsSound", Sound( "Pills" ) ), ( "treatEarsSound", Sound( "Ears" ) ) );
		medical.OnMedicalDropped = () => drops++;
	}

	MiniGameMedical Enter( MedicalMiniGameType type )
	{
		medical.MedicalMiniGameType = type;
		Start<MiniGameMedical>();
		EngineLoop.Step( 0.05f );
		return medical;
	}

	void CheckIn()
	{
		// Completes a check-in: drop the analyze tool, wait past the 1.1 s after which the cat
		// file opens, then close the file and step a frame so the follow-up runs.
		Enter( MedicalMiniGameType.CheckIn ).OnAnalyzeToolDrop( null, null );
		Run( 1.1f );
		UICatFileDialog.Instance.Close();
		EngineLoop.Step( 0.05f );
	}

	[Fact]
	public void CheckingInAHealthyCatFilesItAndLetsItGo()
	{
		Enter( MedicalMiniGameType.CheckIn );
		Assert.True( CatAt( Medicalroom.CatAttachNode ) );
		Assert.Equal( CatState.MiniGameMedical, cat.State );
		Assert.True( Animating( "Medical" ) );
		Assert.Equal( "MiniGameMedical", OpenMenu );
		Assert.Equal( MiniGameMedicalState.CheckIn, medical.CurrentMedicalState );
		Assert.True( UIMiniGameMedical.Instance.analyzeTool.activeSelf );
		Assert.True( UIShutterMask.Instance.IsHiding );
		Assert.True( ViewOn( Medicalroom.Camera ) );

		// A drop plays Analyze at once; a second drop 0.5 s later is not counted again, since
		// drops is 1 after both, and the file opens only after 1.1 s in all.
		medical.OnAnalyzeToolDrop( null, null );
		Assert.Equal( "Analyze", Playing );
		Run( 0.5f );
		medical.OnAnalyzeToolDrop( null, null );
		Assert.False( UICatFileDialog.Instance.gameObject.activeSelf );
		Run( 0.6f );
		Assert.Equal( 1, drops );
		Assert.Same( cat.Record, UICatFileDialog.Instance.Record );

		// Closing the file finishes a healthy check-in: the record is marked, the cat box gets the
		// record and filled water, the cat goes back to its box and the mini-game ends.
		UICatFileDialog.Instance.Close();
		Assert.True( cat.Record.CheckInComplete );
		Assert.False( cat.Record.MedicalTreatmentAvailable );
		Assert.Same( cat.Record, cat.CatBox.BlackBoard );
		Assert.Equal( BowlState.Filled, cat.CatBox.Supplies[SupplyType.Water] );
		Assert.True( CatAt( cat.CatBox.DefaultCatPosition ) );
		Assert.Equal( CatState.CatBox, cat.State );
		Assert.False( Animating( "Medical" ) );
		Assert.Null( MiniGameManager.Instance.CurrentMiniGame );
	}

	[Fact]
	public void ASickCatGoesOnToTreatment()
	{
		// A sick cat does not stop at the file: closing it switches the same game to Treatment,
		// the cat turns nervous, and CheckInComplete stays false.
		cat.Record.HealthStatus = CatHealthType.EarMites;
		CheckIn();
		Assert.Equal( MedicalMiniGameType.Treatment, medical.MedicalMiniGameType );
		Assert.Equal( MiniGameMedicalState.Treating, medical.CurrentMedicalState );
		Assert.Equal( "MiniGameMedical", OpenMenu );
		Assert.True( UIMiniGameMedical.Instance.medicines.activeSelf );
		Assert.True( Animating( "Nervous" ) );
		Assert.False( cat.Record.CheckInComplete );
	}

	void Treat( MedicalItemType items, int expectedHealth )
	{
		// Health starts at 40 and the treatment tutorial counts as watched, so no mentor message
		// holds the game; the healing lands between 1.9 s and 2.1 s after the ear-mite drop.
		cat.Record.Health = 40;
		cat.Record.HealthStatus = CatHealthType.EarMites;
		TutorialManager.Instance.WatchedTreatmentTutorial = true;
		CheckIn();
		medical.CurrentItemSet = items;
		medical.OnWormAttackDrop( null, null );
		Assert.Equal( "Pills", Playing );
		medical.OnEarMitesDrop( null, null );
		Assert.Equal( "Ears", Playing );
		Assert.True( Animating( "TreatEars" ) );
		Run( 1.9f );
		Assert.Equal( 40, cat.Record.Health );
		Run( 0.2f );
		Assert.Equal( expectedHealth, cat.Record.Health );
	}

	[Fact]
	public void TheRightMedicineHealsTheCat()
	{
		// Default items heal 30 points, 40 to 70, leave energy at 85 and count one play toward the
		// medical global quest.
		Treat( MedicalItemType.Default, 70 );
		Assert.Equal( 2, drops );
		Assert.Equal( 85, cat.Record.Energy );
		Assert.Equal( 1, GlobalQuestManager.Instance.GetProgress( GlobalQuestTargetType.PlayMinigame, (int)MiniGameType.Medical ) );
		Assert.False( cat.Record.MedicalTreatmentAvailable );
		Assert.True( cat.Record.CheckInComplete );
		Assert.Equal( CatState.CatBox, cat.State );
		Assert.Null( MiniGameManager.Instance.CurrentMiniGame );
	}

	[Fact]
	public void BoostedItemsRaiseTheHealing()
	{
		// A checked-in, wandering cat returns to the outside game and keeps Wander after
		// treatment; Silver heals 45, 40 to 85.
		cat.Record.CheckInComplete = true;
		cat.SetState( CatState.Wander );
		Treat( MedicalItemType.Silver, 85 );
		Assert.IsType<MiniGameOutside>( MiniGameManager.Instance.CurrentMiniGame );
		Assert.Equal( CatState.Wander, cat.State );
	}

	[Fact]
	public void TheFirstTreatmentWaitsForTheMentorsMessage()
	{
		cat.Record.CheckInComplete = true;
		cat.Record.HealthStatus = CatHealthType.Vaccination;
		CheckIn();
		// With the treatment tutorial unwatched, the game holds after healing: the mentor message
		// shows and the game keeps running until it is closed, which marks the tutorial watched
		// and moves on to the cat box.
		medical.OnVaccinationDrop( null, null );
		Run( 2.1f );
		Assert.False( UIMentorMessageBox.Instance.IsHiding );
		Assert.Equal( Localizer.Get( "Tutorial.Message.Sickness.5" ), UIMentorMessageBox.Instance.Text );
		Assert.Equal( 100, cat.Record.Health );
		Assert.True( medical.IsRunning );

		UIMentorMessageBox.Instance.Close();
		Assert.True( TutorialManager.Instance.WatchedTreatmentTutorial );
		Assert.Equal( (100, 85), (cat.Record.Health, cat.Record.Energy) );
		Assert.IsType<MiniGameCatBox>( MiniGameManager.Instance.CurrentMiniGame );
	}

	[Fact]
	public void TheFirstAppStartShowsATapOnTheCat()
	{
		// On the first app start, Tutorial opens the tutorial view, shows a tap hint at the cat's
		// screen position after 0.3 s and clears the FirstAppStart preference.
		Enter( MedicalMiniGameType.Tutorial );
		Assert.Equal( "TutorialView", OpenMenu );
		Assert.True( UIShutterMask.Instance.IsHiding );
		Run( 0.3f );
		Assert.Equal( "Tap", TutorialManager.ShownHint.gesture );
		Assert.True( TutorialManager.ShownHint.positions[0] == Medicalroom.Camera.WorldToScreenPoint( cat.transform.position ) );
		Assert.False( PlayerPrefs.GetInt( "FirstAppStart", 1 ) == 1 );

		// At the Petting step the tap hint is gone by 1.2 s and a looping swipe appears by 1.4 s,
		// its four points going back and forth between two distinct positions.
		TutorialManager.Instance.CurrentTutorialStep = TutorialStep.Petting;
		Run( 0.9f );
		Assert.Null( TutorialManager.ShownHint );
		Run( 0.2f );
		Assert.Equal( "Swipe", TutorialManager.ShownHint.gesture );
		Assert.True( TutorialManager.ShownHint.loop );
		Vector3[] swipe = TutorialManager.ShownHint.positions;
		Assert.Equal( 4, swipe.Length );
		Assert.True( swipe[0] == swipe[2] && swipe[1] == swipe[3] && swipe[0] != swipe[1] );

		// Starting another game removes the hint, and starting medical again falls back to
		// CheckIn.
		Start<MiniGamePet>();
		Assert.Null( TutorialManager.ShownHint );
		Start<MiniGameMedical>();
		Assert.Equal( MedicalMiniGameType.CheckIn, medical.MedicalMiniGameType );
	}

	[Fact]
	public void ALaterStartAsksToSkipTheTutorial()
	{
		// With FirstAppStart already 0, a tutorial start asks to skip instead: Yes ends the
		// tutorial with no hint, No closes the box and shows the tap hint.
		PlayerPrefs.SetInt( "FirstAppStart", 0 );
		TutorialManager.Instance.CurrentTutorialStep = TutorialStep.Petting;
		Enter( MedicalMiniGameType.Tutorial );
		Run( 0.3f );
		Assert.Equal( Localizer.Get( "Tutorial.Skip.Request" ), UIMessageBoxYesNo.Instance.Text );
		UIMessageBoxYesNo.Instance.Yes();
		Assert.Equal( TutorialStep.None, TutorialManager.Instance.CurrentTutorialStep );
		Assert.Null( TutorialManager.ShownHint );

		Start<MiniGameCatBox>();
		Enter( MedicalMiniGameType.Tutorial );
		Run( 0.3f );
		UIMessageBoxYesNo.Instance.No();
		Assert.False( UIMessageBoxYesNo.Instance.gameObject.activeSelf );
		Assert.Equal( "Tap", TutorialManager.ShownHint.gesture );
	}

	[Fact]
	public void TheCheckInTutorialIntroducesTheMentor()
	{
		TutorialManager.Instance.CurrentTutorialStep = TutorialStep.CheckIn;
		Enter( MedicalMiniGameType.CheckIn );
		// In the CheckIn tutorial the game waits in state None until two mentor messages are
		// closed; the first has {MENTORNAME} replaced by the mentor's name.
		Assert.Equal( MiniGameMedicalState.None, medical.CurrentMedicalState );
		Assert.Contains( Localizer.Get( "Mentor.Name" ), UIMentorMessageBox.Instance.Text );
		Assert.DoesNotContain( "{MENTORNAME}", UIMentorMessageBox.Instance.Text );
		UIMentorMessageBox.Instance.Close();
		Assert.Equal( Localizer.Get( "Tutorial.Message.Intro.3" ), UIMentorMessageBox.Instance.Text );
		Assert.False( UIMentorMessageBox.Instance.IsHiding );
		UIMentorMessageBox.Instance.Close();
		Assert.Equal( "MiniGameMedical", OpenMenu );
		Assert.Equal( MiniGameMedicalState.CheckIn, medical.CurrentMedicalState );

		// The analyze drop moves the tutorial to CatFile; at ChoresOne, closing the file sends the
		// wandering cat to its box with exactly the main room and cat box walkable.
		medical.OnAnalyzeToolDrop( null, null );
		Assert.Equal( TutorialStep.CatFile, TutorialManager.Instance.CurrentTutorialStep );
		cat.SetState( CatState.Wander );
		TutorialManager.Instance.CurrentTutorialStep = TutorialStep.ChoresOne;
		Run( 1.1f );
		UICatFileDialog.Instance.Close();
		Assert.True( CatAt( cat.CatBox.DefaultCatPosition ) );
		Assert.Equal( CatState.CatBox, cat.State );
		Assert.Equal( CatAgent.WalkableLayer.Mainroom | CatAgent.WalkableLayer.CatBox, cat.WalkableLayers );
	}

	[Fact]
	public void TreatmentWithoutCheckInAsksForTheMedicine()
	{
		Enter( MedicalMiniGameType.Treatment );
		// Without check-in, treatment first opens the medical tool selection, which remembers
		// MiniGameMedical as the menu to return to.
		Assert.Equal( "ToolSelection", OpenMenu );
		Assert.Equal( ToolSelectionCategory.Medical, UIToolSelection.Instance.Category );
		Assert.Equal( "MiniGameMedical", UIToolSelection.Instance.PreviousMenuName );
		Assert.True( UIShutterMask.Instance.IsHiding );

		var item = UIMiniGameMedical.Instance.analyzeTool.GetComponent<UIDragAndDropItemExtended>();
		Vector3 start = item.transform.position;
		item.StartDragging();
		item.transform.position = new Vector3( 1, 2, 3 );
		// StartTreatment cancels a drag in progress: the item goes back to its start position and
		// no item stays current.
		medical.StartTreatment();
		Assert.Equal( MiniGameMedicalState.Treating, medical.CurrentMedicalState );
		Assert.True( item.transform.position == start );
		Assert.Null( UIDragAndDropItemExtended.Current );
	}

	[Fact]
	public void LeavingGoesBackToWhereEachTypeStarted()
	{
		Transform box = cat.CatBox.transform;
		// Each type leaves the cat where it started: Tutorial turns it to 300 degrees and leaving
		// to pet keeps it at the attach node; medical then outside puts it in its box facing the
		// box turned 180 degrees; a wandering cat treated at (3, 0, 3) returns there still
		// wandering.
		Enter( MedicalMiniGameType.Tutorial );
		Assert.True( cat.transform.rotation == Quaternion.Euler( 0, 300, 0 ) );
		Start<MiniGamePet>();
		Assert.True( cat.transform.position == Medicalroom.CatAttachNode.position );
		Assert.False( Animating( "Medical" ) );
		Start<MiniGameMedical>();
		Run( 0.4f );
		Start<MiniGameOutside>();
		Assert.True( cat.transform.position == box.position );
		Assert.True( cat.transform.rotation == Quaternion.Euler( box.rotation.eulerAngles + new Vector3( 0, 180, 0 ) ) );
		Assert.Equal( CatState.CatBox, cat.State );

		cat.SetState( CatState.Wander );
		cat.Warp( new Vector3( 3, 0, 3 ), Quaternion.identity );
		Enter( MedicalMiniGameType.Treatment );
		Start<MiniGameOutside>();
		Assert.True( cat.transform.position == new Vector3( 3, 0, 3 ) );
		Assert.Equal( CatState.Wander, cat.State );
	}

	[Fact]
	public void PropertyChangesAreClonedAndKeptWithinRange()
	{
		var change = new MiniGameCatPropertiesChange { data = new[] { new MiniGameCatPropertiesChange.Data { target = CatPropertyType.Energy, value = -15 } } };
		// The clone is independent: changing it leaves the original at -15 energy, and a target
		// with no entry reads 0.
		var copy = change.Clone();
		copy.SetValue( CatPropertyType.Energy, -200 );
		copy.SetValue( CatPropertyType.Fun, 80 );
		Assert.Equal( (-15, 0), (change.GetValue( CatPropertyType.Energy ), change.GetValue( CatPropertyType.Fun )) );
		bool applied = false;
		// Applied values stay within 0 and 100: -200 energy ends at 0, +80 fun at 100, and the
		// callback runs.
		MiniGameCatPropertiesChange.ApplyValuesToCat( cat.Record, copy, true, false, () => applied = true );
		Assert.True( applied );
		Assert.Equal( (0, 100), (cat.Record.Energy, cat.Record.Fun) );
	}

	[Fact]
	public void TreatmentNeedsFifteenEnergy()
	{
		// The energy limit is inclusive: 15 lets the game start, 14 gives ToTired.
		cat.Record.Energy = 15;
		Assert.Equal( MiniGameStartError.None, medical.CheckStart( cat ) );
		cat.Record.Energy = 14;
		Assert.Equal( MiniGameStartError.ToTired, medical.CheckStart( cat ) );
	}
}
