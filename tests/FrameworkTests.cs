/*
 * Tests cover the shared framework: asset databases reached through the static Data queries, a
 * GUID-keyed runtime database, pooled events and challenges, Play Games sign-in, tag and layer
 * collision filtering, localization lookups, and number, rect, sprite, sorting and
 * cached-behaviour helpers. Several of these go through static state, so Dispose calls
 * EngineLoop.Reset after every test, since xUnit builds a new instance per test and disposes it.
 * Loader.Load hands back the object it is given after applying the name/value pairs, which lets a
 * test build a configured asset in one expression.
 */
using System;
using System.Collections.Generic;
using System.Text;
using elbeRo;
using elbeRo.Database;
using elbeRo.Extensions;
using elbeRo.Localization;
using elbeRo.Physics;
using elbeRo.Serialization;
using elbeRo.Social;
using UnityEngine;
using Xunit;

public class ItemAsset : IdAsset { }

public class ItemDatabase : AbstractDatabase<ItemAsset> { }

public class Record : SerializedUnique
{
	public int Value;
}

public class FrameworkTests : IDisposable
{
	public void Dispose() { EngineLoop.Reset(); }

	/// <summary>
	/// Builds an asset whose Id is the given string; sword and shield differ in length (5 and 6)
	/// and prefix, which the FindFirst and FindAll checks below rely on.
	/// </summary>
	static ItemAsset Item( string id ) { return Loader.Load( ScriptableObject.CreateInstance<ItemAsset>(), ( "id", id ) ); }

	[Fact]
	public void AssetDatabaseResolvesIdsThroughData()
	{
		ItemAsset sword = Item( "sword" ), shield = Item( "shield" );
		var database = Loader.Load( ScriptableObject.CreateInstance<ItemDatabase>(), ( "assets", new List<ItemAsset> { sword, shield } ) );
		// The Data component must exist before the static lookups, which resolve through its
		// databases list; the typed lookup returns the very database given here.
		Loader.Load( new GameObject( "Data" ).AddComponent<Data>(), ( "databases", new List<AbstractDatabase> { database } ) );

		Assert.True( Data.TryGetDatabase( out AbstractDatabase<ItemAsset> found ) );
		Assert.Same( database, found );
		Assert.True( Data.TryGetAsset( "shield", out ItemAsset asset ) );
		Assert.Same( shield, asset );
		// A missed id gives false and also resets the out value, which still held shield from the
		// call before.
		Assert.False( Data.TryGetAsset( "bow", out asset ) );
		Assert.Null( asset );
		Assert.Equal( 2, Data.GetAssetCount<ItemAsset>() );
		Assert.Same( sword, Data.GetAssetAt<ItemAsset>( 0 ) );
		// Only shield has the "sh" prefix, and FindFirst gives null rather than throwing when
		// nothing matches.
		Assert.Equal( new[] { shield }, database.FindAll( a => a.Id.StartsWith( "sh" ) ) );
		Assert.Same( sword, database.FindFirst( a => a.Id.Length == 5 ) );
		Assert.Null( database.FindFirst( a => false ) );

		// The reference resolves by its current Id each time it is read, so changing Id from sword
		// to shield changes Asset; converting an asset to a reference copies its Id.
		var reference = new AssetRef<ItemAsset>( "sword" );
		Assert.Same( sword, (ItemAsset)reference );
		reference.Id = "shield";
		Assert.Same( shield, reference.Asset );
		AssetRef<ItemAsset> converted = sword;
		Assert.Equal( "sword", converted.Id );
	}

	[Fact]
	public void DataWithoutDatabaseFindsNothing()
	{
		// With no database registered, every query fails softly: false, a count of 0 and null for
		// index 0 instead of an out-of-range error.
		new GameObject( "Data" ).AddComponent<Data>();
		Assert.False( Data.TryGetAsset( "sword", out ItemAsset asset ) );
		Assert.Equal( 0, Data.GetAssetCount<ItemAsset>() );
		Assert.Null( Data.GetAssetAt<ItemAsset>( 0 ) );
	}

	[Fact]
	public void RuntimeDatabaseKeepsRecordsByGuid()
	{
		var database = new RuntimeDatabase<Record>();
		Record a = new Record { Value = 1 }, b = new Record { Value = 2 };
		Assert.True( database.Add( a ) );
		Assert.True( database.Add( b ) );
		// Adding the same record again is refused, and a null Guid below gives null or false
		// rather than an exception.
		Assert.False( database.Add( a ) );
		Assert.NotEqual( a.Guid, b.Guid );
		Assert.Same( b, database.GetByGUID( b.Guid ) );
		Assert.Null( database.GetByGUID( null ) );
		Assert.False( database.TryGetByGUID( null, out Record record ) );
		Assert.True( database.TryGetByGUID( a.Guid, out record ) );
		Assert.Same( b, database.FindFirst( r => r.Value == 2 ) );
		Assert.Equal( 2, database.FindAll( r => r.Value > 0 ).Count );

		// The copy holds its own entries: emptying the original through ForEach, which removes
		// while iterating without error, leaves the copy's two records, and a removed record is
		// not found again by its Guid.
		var copy = new RuntimeDatabase<Record>( database );
		database.ForEach( r => database.Remove( r ) );
		Assert.Equal( 0, database.Count );
		Assert.Equal( 2, copy.Count );
		Assert.True( copy.Remove( a ) );
		Assert.False( copy.Remove( a.Guid ) );
	}

	[Fact]
	public void PooledEventsReachListenersAndComeBackEmpty()
	{
		// SendEvent takes an event from the pool, lets the lambda fill it, delivers it to
		// listeners and returns it cleared; the next CreateObject hands back that same instance
		// with its fields reset.
		var events = new GameObject( "EventSystem" ).AddComponent<EventSystem>();
		AchievementEvent received = null;
		string id = null;
		Action<AchievementEvent> listener = e => { received = e; id = e.AchievementId; };
		events.AddListener( listener );
		events.SendEvent<AchievementEvent>( e => { e.AchievementId = "first"; e.Completed = true; e.ShouldDisplayNotification = true; } );
		Assert.Equal( "first", id );

		var reused = ObjectPoolManager.CreateObject<AchievementEvent>();
		Assert.Same( received, reused );
		Assert.Null( reused.AchievementId );
		Assert.False( reused.Completed || reused.ShouldDisplayNotification );

		events.RemoveListener( listener );
		events.SendEvent<AchievementEvent>( e => e.AchievementId = "second" );
		Assert.Equal( "first", id );

		events.SendEvent<GamePauseEvent>( e => e.Paused = true );
		Assert.False( ObjectPoolManager.CreateObject<GamePauseEvent>().Paused );
		var menu = new GameObject( "Menu" ).AddComponent<elbeRo.UI.Menu.Menu>();
		// Menu references are cleared too, so a pooled event keeps no menu alive.
		events.SendEvent<MenuSwitchEvent>( e => { e.Menu = menu; e.PreviousMenu = menu; } );
		var switched = ObjectPoolManager.CreateObject<MenuSwitchEvent>();
		Assert.Null( switched.Menu );
		Assert.Null( switched.PreviousMenu );

		// Objects returned from outside are cleared on return as well: ids become null and Score
		// 0.
		ObjectPoolManager.ReturnObject( new AchievementChallenge { AchievementId = "a" } );
		ObjectPoolManager.ReturnObject( new LeaderboardChallenge { LeaderboardId = "l", Score = 3 } );
		Assert.Null( ObjectPoolManager.CreateObject<AchievementChallenge>().AchievementId );
		var leaderboard = ObjectPoolManager.CreateObject<LeaderboardChallenge>();
		Assert.Equal( (null, 0), (leaderboard.LeaderboardId, leaderboard.Score) );
	}

	[Fact]
	public void PlayGamesSignInAuthenticates()
	{
		var manager = new GPGSSocialPlatformManager();
		Assert.False( manager.IsUserAuthenticated );
		bool? result = null;
		// Success comes back through the callback before Initialize returns, so result is set for
		// the next assert.
		manager.Initialize( new GameServicesSettings { showDefaultAchievementsPopup = true }, ok => result = ok );
		Assert.True( result );
		Assert.True( manager.IsUserAuthenticated );
		Assert.True( manager.ShowDefaultAchievementPopup );
		Assert.Same( GooglePlayGames.PlayGamesPlatform.Instance, Social.Active );
		// A plain SocialSettings fails with InvalidCastException, so this manager needs
		// GameServicesSettings.
		Assert.Throws<InvalidCastException>( () => new GPGSSocialPlatformManager().Initialize( new SocialSettings(), ok => { } ) );
	}

	/// <summary>
	/// Builds a filtered collider and records what it hears when the three collision messages
	/// arrive with other as the partner. The object is made inactive first so that Awake and
	/// OnEnable wait until SetActive(true), after targetTag and targetLayerMask are set.
	/// </summary>
	static List<string> Collide( string tag, int mask, GameObject other )
	{
		var go = new GameObject( "Collider" );
		go.SetActive( false );
		var filter = go.AddComponent<CollisionDelegate>();
		filter.targetTag = tag;
		filter.targetLayerMask = mask;
		go.SetActive( true );
		var heard = new List<string>();
		filter.CollisionEnter += c => heard.Add( "enter " + c.gameObject.name );
		filter.CollisionStay += c => heard.Add( "stay" );
		filter.CollisionExit += c => heard.Add( "exit" );
		foreach ( string message in new[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" } )
			go.SendMessage( message, new Collision( other ) );
		return heard;
	}

	[Fact]
	public void CollisionFilterPassesByLayerOrTag()
	{
		var ball = new GameObject( "Ball" ) { layer = 5 };
		var cat = new GameObject( "Cat" ) { layer = 9, tag = "Cat" };
		// A collision passes if the partner's tag equals targetTag or its layer bit is in
		// targetLayerMask: mask -1 has every bit, so untagged Ball on layer 5 passes; 1 << 9 is
		// 512, Cat's layer; 1 << 5 misses Cat on layer 9; an empty tag with mask 0 lets nothing
		// through.
		Assert.Equal( new[] { "enter Ball", "stay", "exit" }, Collide( "Cat", -1, ball ) );
		Assert.Empty( Collide( "", 0, cat ) );
		Assert.Empty( Collide( "Cat", 0, ball ) );
		Assert.Equal( new[] { "enter Cat", "stay", "exit" }, Collide( "Cat", 0, cat ) );
		Assert.Equal( new[] { "enter Cat", "stay", "exit" }, Collide( "", 1 << 9, cat ) );
		Assert.Empty( Collide( "", 1 << 5, cat ) );
	}

	[Fact]
	public void LocalizationSelectorReadsTheTable()
	{
		// A known id gives the table text; an unknown id comes back unchanged as the key itself.
		Assert.Equal( "Doctor Whiskers", Loader.Load( new LocalizationSelector(), ( "locaID", "Mentor.Name" ) ).LocalizedString );
		Assert.Contains( "{MENTORNAME}", Localizer.Get( "Tutorial.Message.Intro.1" ) );
		Assert.Equal( "No.Such.Key", Loader.Load( new LocalizationSelector(), ( "locaID", "No.Such.Key" ) ).LocalizedString );
	}

	[Fact]
	public void NumberHelpers()
	{
		// Float extremes clamp to TimeSpan's limits instead of overflowing, and 90 gives exactly
		// 90 seconds.
		Assert.Equal( TimeSpan.MaxValue, float.MaxValue.ToTimeSpan() );
		Assert.Equal( TimeSpan.MinValue, float.MinValue.ToTimeSpan() );
		Assert.Equal( TimeSpan.FromSeconds( 90 ), 90f.ToTimeSpan() );
		// German culture writes a decimal comma, so 1.234 to two places is 1,23; 1.6 to no places
		// rounds up to 2.
		Assert.Equal( "1,23", 1.234f.ToStringCulture( 2, "de-DE" ) );
		Assert.Equal( "2", 1.6f.ToStringCulture( 0, "en-US" ) );
		Assert.Equal( "$3.50", 3.5f.ToStringCultureCurrency( "en-US" ) );
		// Zero counts as positive: it shares a sign with 2 but not with -2. Mask 8 is 1 << 3, so
		// it holds layer 3 and not layer 2.
		Assert.True( 0f.HaveSameSign( 2f ) );
		Assert.False( 0f.HaveSameSign( -2f ) );
		Assert.True( ( (LayerMask)8 ).ContainsLayer( 3 ) );
		Assert.False( ( (LayerMask)8 ).ContainsLayer( 2 ) );

		var builder = new StringBuilder( "text" );
		// Called as a static method because StringBuilder's own instance Clear would win over the
		// extension in method-call syntax.
		StringBuilderExtension.Clear( builder );
		Assert.Equal( "", builder.ToString() );

		var curve = new AnimationCurve( new Keyframe( 0, 0 ), new Keyframe( 2, 4 ), new Keyframe( 3, 4 ) );
		// Each tangent becomes the slope to the neighbouring key: (4 - 0) / (2 - 0) = 2 on both
		// sides of the first segment, (4 - 4) / (3 - 2) = 0 after the middle key.
		curve.MakeLinear();
		Keyframe[] keys = curve.keys;
		Assert.Equal( (2f, 2f, 0f), (keys[0].outTangent, keys[1].inTangent, keys[1].outTangent) );
	}

	[Fact]
	public void RectHelpersGiveWorldPoints()
	{
		var rect = new Rect( 1, 2, 3, 4 );
		// Rect(1, 2, 3, 4) spans x 1 to 4 and y 2 to 6; corner 0 is (xMin, yMax), corner 2 is
		// (xMax, yMin), and an index past the four corners gives zero.
		Assert.Equal( new Vector2( 1, 6 ), rect.GetLocalRectPoint( 0 ) );
		Assert.Equal( new Vector2( 4, 2 ), rect.GetLocalRectPoint( 2 ) );
		Assert.Equal( Vector2.zero, rect.GetLocalRectPoint( 4 ) );
		// Corners are scaled, turned, then moved: corner 0 (1, 6) times 2 is (2, 12), a 90 degree
		// turn about z gives (-12, 2), plus (10, 0, 0) is (-2, 2, 0); corner 2 goes (8, 4), (-4,
		// 8), (6, 8, 0).
		Vector3[] points = rect.GetWorldPoints( new Vector3( 10, 0, 0 ), Quaternion.Euler( 0, 0, 90 ), Vector3.one * 2 );
		Assert.True( points[0] == new Vector3( -2, 2, 0 ), points[0].ToString() );
		Assert.True( points[2] == new Vector3( 6, 8, 0 ), points[2].ToString() );

		var canvas = new GameObject( "Canvas" ).AddComponent<Canvas>();
		var panel = new GameObject( "Panel", typeof( RectTransform ) );
		panel.transform.SetParent( canvas.transform );
		var rectTransform = (RectTransform)panel.transform;
		// Under a canvas without a camera the screen point maps straight to world coordinates;
		// once the panel has no canvas above it, the result is zero.
		Assert.True( rectTransform.ScreenPointToWorldPoint( new Vector2( 100, 50 ) ) == new Vector3( 100, 50, 0 ) );

		var camera = new GameObject( "Camera" ).AddComponent<Camera>();
		camera.transform.position = new Vector3( 0, 0, -10 );
		canvas.worldCamera = camera;
		// With the camera 10 units back, the screen centre lands on the origin, and the right edge
		// lies 10 · √3 / 3 = 10 · tan 30° times the aspect to the side.
		Assert.True( rectTransform.ScreenPointToWorldPoint( new Vector2( Screen.width / 2, Screen.height / 2 ) ) == Vector3.zero );
		Vector3 edge = rectTransform.ScreenPointToWorldPoint( new Vector2( Screen.width, Screen.height / 2 ) );
		Assert.Equal( 10f * Mathf.Sqrt( 3 ) / 3f * camera.aspect, edge.x, 3 );

		panel.transform.SetParent( null );
		Assert.True( rectTransform.ScreenPointToWorldPoint( new Vector2( 100, 50 ) ) == Vector3.zero );
	}

	[Fact]
	public void SpriteSizingKeepsTheSpritesAspect()
	{
		var sprite = new GameObject( "Sprite" ).AddComponent<UI2DSprite>();
		Sprite image = Sprite.Create( new Texture2D( 64, 64 ), new Rect( 0, 0, 33, 20 ), Vector2.zero );
		// The 33 by 20 sprite rect first gives a 34 by 20 widget; the non-forced pixel-perfect
		// pass sets exactly 33 by 20.
		sprite.ApplySprite( image, Color.white );
		Assert.Equal( (34, 20), (sprite.width, sprite.height) );
		sprite.MakePixelPerfect( false );
		Assert.Equal( (33, 20), (sprite.width, sprite.height) );
		sprite.height = 100;
		// The ratio kept is 1.7, that is 34 to 20 rather than 33 to 20, so height 100 gives width
		// 170, not 165.
		sprite.ApplyRatio();
		Assert.Equal( 170, sprite.width );

		sprite.type = UIBasicSprite.Type.Tiled;
		// Tiled and sliced (border 1 on each side) sprites keep their 170 by 100 size through
		// pixel-perfect and ratio calls.
		sprite.MakePixelPerfect( true );
		sprite.ApplyRatio();
		Assert.Equal( (170, 100), (sprite.width, sprite.height) );
		sprite.type = UIBasicSprite.Type.Sliced;
		sprite.sprite2D = Sprite.Create( new Texture2D( 64, 64 ), new Rect( 0, 0, 33, 20 ), Vector2.zero, 100, 0, 0, new Vector4( 1, 1, 1, 1 ) );
		sprite.MakePixelPerfect( true );
		Assert.Equal( (170, 100), (sprite.width, sprite.height) );
	}

	[Fact]
	public void RenderersSortByHeightWithinShortRange()
	{
		var low = new GameObject( "Low" ).AddComponent<Renderer>();
		var high = new GameObject( "High" ).AddComponent<Renderer>();
		low.transform.position = new Vector3( 0, 1.5f, 0 );
		high.transform.position = new Vector3( 0, 40f, 0 );
		// Sorting order is height times -1000, so y 1.5 gives -1500.
		low.UpdateSortingOrderByPosition();
		Assert.Equal( -1500, low.sortingOrder );
		// At y 40 the order would be -40000, which comes out as 25536, that is -40000 + 65536,
		// inside the 16-bit range.
		new List<Renderer> { low, high }.UpdateSortingOrderByPosition();
		Assert.Equal( 25536, high.sortingOrder );
	}

	[Fact]
	public void CachedBehaviourKeepsItsParts()
	{
		var plain = new GameObject( "Plain" ).AddComponent<CachedMonoBehaviour>();
		var ui = new GameObject( "UI", typeof( RectTransform ) ).AddComponent<CachedMonoBehaviour>();
		// The cached parts are the same objects; cachedRectTransform is null when the transform is
		// not a RectTransform.
		Assert.Same( plain.transform, plain.cachedTransform );
		Assert.Same( plain.gameObject, plain.cachedGameObject );
		Assert.Null( plain.cachedRectTransform );
		Assert.Same( ui.transform, ui.cachedRectTransform );
		Application.Quit();
		Assert.True( CachedMonoBehaviour.IsApplicationShuttingDown );
	}
}
