/*
 * Builds the whole scene in code and returns the cat for the console host. Node and Add create
 * named objects at world positions under an optional parent, and RoomCamera, AddMenu and Sound
 * build on them. Load places the main camera, the two rooms with their cameras and cat attach
 * nodes, the cat in its box, the menus and dialogs, the managers and the mini-games. The cat's
 * record, box, animation and UI are all assigned before EnterCatBox, and menus are registered
 * first and then switched off together. No frame runs here; the host runs one after Load returns.
 */
using CatHotel.GlobalQuests;
using CatHotel.Managers;
using CatHotel.MiniGames;
using CatHotel.UI;
using elbeRo.UI.Menu;
using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// The program's start: creates the scene's objects and wires them, as the scene file would.
	/// </summary>
	public static class HotelStart
	{
		/// <summary>
		/// Position and rotation are world values, so children repeat their room's x. yaw turns
		/// about the vertical axis only: the playroom's CatAttachNode at x 20 with yaw 180 faces
		/// -z, toward that room's camera.
		/// </summary>
		static Transform Node( string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f, float yaw = 0f )
		{
			Transform node = new GameObject( name ).transform;
			node.SetParent( parent );
			node.position = new Vector3( x, y, z );
			node.rotation = Quaternion.Euler( 0f, yaw, 0f );
			return node;
		}

		static T Add<T>( string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f ) where T : Component
		{
			return Node( name, parent, x, y, z ).gameObject.AddComponent<T>();
		}

		/// <summary>
		/// The camera sits 6 up and 8 back from the given point, pitched 30° down, so the
		/// playroom's RoomCamera ends at (20, 6, -8). It starts disabled, leaving the main camera
		/// as the only one on.
		/// </summary>
		static Camera RoomCamera( string name, Transform room, float x, float z, float fov )
		{
			Camera camera = Add<Camera>( name, room, x, 6f, z - 8f );
			camera.transform.rotation = Quaternion.Euler( 30f, 0f, 0f );
			camera.fieldOfView = fov;
			camera.enabled = false;
			return camera;
		}

		/// <summary>
		/// The menu becomes a child of the manager and joins its menus list, which Load later walks
		/// to deactivate every menu.
		/// </summary>
		static T AddMenu<T>( MenuManager manager, string name ) where T : Menu
		{
			T menu = Add<T>( name, manager.transform );
			manager.menus.Add( menu );
			return menu;
		}

		/// <summary>
		/// 22050 samples at 44100 Hz give a silent clip half a second long.
		/// </summary>
		static AudioObject Sound( string name )
		{
			var audio = ScriptableObject.CreateInstance<AudioObject>();
			audio.name = name;
			audio.clip = AudioClip.Create( name, 22050, 1, 44100, false );
			return audio;
		}

		/// <summary>
		/// Builds the scene and gives back its cat, sitting in its box.
		/// </summary>
		public static CatAgent Load()
		{
			// From (0, 12, -12), a 45° pitch points the view's centre at the origin on the ground.
			// The MainCamera tag is what lets Camera.main find this camera.
			Camera main = Add<Camera>( "Main Camera", null, 0f, 12f, -12f );
			main.tag = "MainCamera";
			main.transform.rotation = Quaternion.Euler( 45f, 0f, 0f );
			main.gameObject.AddComponent<IsometricCamera>().ApplyCamera( main );
			Add<EventSystem>( "EventSystem" );
			// The sound source sits on its own object and is handed to the AudioManager, whose
			// source the host prints.
			Add<AudioManager>( "AudioManager" ).source = Add<AudioSource>( "AudioSource" );

			var decoration = Add<DecorationManager>( "DecorationManager" );
			Playroom play = decoration.Playroom = Add<Playroom>( "Playroom", null, 20f );
			play.overviewDecoration = Node( "OverviewDecoration", play.transform, 20f ).gameObject;
			play.CatAttachNode = Node( "CatAttachNode", play.transform, 20f, 0f, 0f, 180f );
			play.RoomCamera = RoomCamera( "RoomCamera", play.transform, 20f, 0f, 50f );
			play.TeaserCamera = RoomCamera( "TeaserCamera", play.transform, 25f, 5f, 40f );
			play.CatAttachNodeTeaser = Node( "CatAttachNodeTeaser", play.transform, 25f, 0f, 5f, 180f );
			play.LaserpointerCamera = RoomCamera( "LaserpointerCamera", play.transform, 15f, 5f, 40f );
			play.CatAttachNodeLaserpointer = Node( "CatAttachNodeLaserpointer", play.transform, 15f, 0f, 5f, 180f );
			play.SmasherCamera = RoomCamera( "SmasherCamera", play.transform, 20f, 10f, 40f );
			play.CatAttachNodeSmasher = Node( "CatAttachNodeSmasher", play.transform, 20f, 0f, 10f, 180f );
			Medicalroom medical = decoration.Medicalroom = Add<Medicalroom>( "Medicalroom", null, -20f );
			medical.CatAttachNode = Node( "CatAttachNode", medical.transform, -20f, 0f, 0f, 180f );
			medical.Camera = RoomCamera( "Camera", medical.transform, -20f, 0f, 45f );
			// Two tutorial nodes, one unit either side of the medical room's centre.
			medical.CatTutorialNodes = new[] { Node( "CatTutorialNode1", medical.transform, -21f ), Node( "CatTutorialNode2", medical.transform, -19f ) };

			CatBox box = Add<CatBox>( "CatBox1", null, 0f, 0f, 5f );
			box.DefaultCatPosition = Node( "DefaultCatPosition", box.transform, 0f, 0f, 5f, 180f );
			CatAgent cat = box.Cat = Add<CatAgent>( "Cat" );
			cat.Record = new CatRecord();
			cat.CatBox = box;
			cat.Animation = cat.gameObject.AddComponent<CatAnimation>();
			cat.Animation.animator = cat.gameObject.AddComponent<Animator>();
			cat.UI = cat.gameObject.AddComponent<CatUI>();
			// The walkable layers combine as flags: the main room plus the box's own layer.
			cat.SetWalkableLayer( CatAgent.WalkableLayer.Mainroom | cat.CatBoxLayer );
			box.EnterCatBox();

			var menus = Add<MenuManager>( "MenuManager" );
			var playMenu = AddMenu<UIMiniGamePlay>( menus, "MiniGamePlay" );
			playMenu.selection = Node( "Selection", playMenu.transform ).gameObject;
			AddMenu<UIToolSelection>( menus, "ToolSelection" );
			AddMenu<UIMiniGamePet>( menus, "MiniGamePet" );
			AddMenu<UITutorialView>( menus, "TutorialView" );
			var medicalMenu = AddMenu<UIMiniGameMedical>( menus, "MiniGameMedical" );
			medicalMenu.analyzeTool = Add<UIDragAndDropItemExtended>( "AnalyzeTool", medicalMenu.transform ).gameObject;
			medicalMenu.medicines = Node( "Medicines", medicalMenu.transform ).gameObject;
			foreach ( string medicine in new[] { "Vaccination", "WormAttack", "EarMites" } )
				Add<UIDragAndDropItemExtended>( medicine, medicalMenu.medicines.transform );
			// Every registered menu starts closed, as do the three dialogs below; the shutter mask
			// and the managers stay active.
			foreach ( Menu menu in menus.menus )
				menu.Deactivate();
			Add<UICatFileDialog>( "CatFileDialog" ).Deactivate();
			Add<UIMentorMessageBox>( "MentorMessageBox" ).Deactivate();
			Add<UIMessageBoxYesNo>( "MessageBoxYesNo" ).Deactivate();
			Add<UIShutterMask>( "ShutterMask" );
			Add<TutorialManager>( "TutorialManager" );
			Add<GlobalQuestManager>( "GlobalQuestManager" );
			// Three medical item tiers: default with no bonus, silver with a single boost and gold
			// with a double boost.
			Add<MiniGameItemManager>( "MiniGameItemManager" ).medicalItems.AddRange( new[] {
				new MedicalItem { ItemType = MedicalItemType.Default },
				new MedicalItem { ItemType = MedicalItemType.Silver, HasBonusEffect = true, ItemBoostType = BoostType.SingleBoost },
				new MedicalItem { ItemType = MedicalItemType.Gold, HasBonusEffect = true, ItemBoostType = BoostType.DoubleBoost } } );

			var games = Add<MiniGameManager>( "MiniGameManager" );
			// Only the play mini-game gets sounds: subgoal success, subgoal failure and overall
			// success.
			var playGame = new MiniGamePlay { subgoalSucceededAudio = Sound( "SubgoalSucceeded" ), subgoalFailedAudio = Sound( "SubgoalFailed" ), successAudio = Sound( "Success" ) };
			// The host searches this list by class name, so each mini-game class appears once.
			games.miniGames.AddRange( new IMiniGame[] { playGame, new MiniGamePlayTeaser(), new MiniGamePlayLaserpointer(), new MiniGamePlaySmasher(),
				new MiniGamePet(), new MiniGameCatBox(), new MiniGameOutside(), new MiniGameMedical() } );
			return cat;
		}
	}
}
