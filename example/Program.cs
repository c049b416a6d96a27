// The console host: plays Unity's part for the hotel's scripts. It loads the scene, reads the
// player's actions from standard input, one a line, runs the frames and prints the state.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CatHotel;
using CatHotel.MiniGames;
using CatHotel.UI;
using elbeRo.UI.Menu;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Game time of the frame that runs after each action; wait also advances in frames of this
	/// length.
	/// </summary>
	const float Frame = 0.05f;
	/// <summary>
	/// The cat that Load returns. Run starts mini-games on it or on its box, the CatRecord target
	/// resolves to its record, and Print reads it.
	/// </summary>
	static CatAgent cat;

	static void Main()
	{
		cat = HotelStart.Load();
		// One frame runs before the first print, so every behaviour's Start has run and the
		// printed state is the scene's opening one.
		EngineLoop.Step( Frame );
		Print();
		string line;
		while ( ( line = Console.ReadLine() ) != null )
		{
			string[] words = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
			// Blank lines and lines starting with # are skipped with no echo and no print, so a
			// script can carry notes.
			if ( words.Length == 0 || words[0].StartsWith( "#" ) ) continue;
			Console.WriteLine( "> " + line.Trim() );
			try
			{
				Run( words );
			}
			catch ( Exception e )
			{
				// Reflection wraps whatever the called member throws in TargetInvocationException,
				// so the inner message is the one shown. A failure only abandons that line, and
				// the state is still printed.
				Console.WriteLine( "cannot: " + ( e is TargetInvocationException ? e.InnerException : e ).Message );
			}
			Print();
		}
	}

	static void Run( string[] words )
	{
		// wait returns before the closing Step and rounds up to whole frames: "wait 1" runs twenty
		// frames of 0.05 s, and "wait 0.02" still runs one full frame. Every other action gets
		// exactly one frame afterwards.
		if ( words[0] == "wait" )
		{
			EngineLoop.Run( float.Parse( words[1], CultureInfo.InvariantCulture ), Frame );
			return;
		}
		if ( words[0] == "start" )
		{
			IMiniGame game = Game( words[1] ) ?? throw new ArgumentException( "no mini-game " + words[1] );
			if ( game is MiniGameMedical medical && words.Length > 2 )
				medical.MedicalMiniGameType = Enum.Parse<MedicalMiniGameType>( words[2] );
			// The cat-box mini-game starts on the cat's box; every other one starts on the cat.
			MiniGameManager.Instance.StartMiniGame( game, game is MiniGameCatBox ? cat.CatBox : cat );
		}
		else
		{
			int dot = words[0].IndexOf( '.' );
			if ( dot < 0 ) throw new ArgumentException( "unknown action " + words[0] );
			string typeName = words[0].Substring( 0, dot );
			// The class part is tried first as a mini-game, then CatRecord for the cat's record,
			// then as any MonoBehaviour class of the game found in the scene.
			object target = Game( typeName ) ?? ( typeName == "CatRecord" ? cat.Record : Scene( typeName ) );
			if ( target == null ) throw new ArgumentException( "nothing of class " + typeName );
			Call( target, words[0].Substring( dot + 1 ), words.Skip( 1 ).ToArray() );
		}
		EngineLoop.Step( Frame );
	}

	static IMiniGame Game( string name )
	{
		// Matches the runtime class's short name exactly, case included; with no match the result
		// is null.
		return MiniGameManager.Instance.miniGames.Find( game => game.GetType().Name == name );
	}

	static object Scene( string name )
	{
		// Only MonoBehaviour classes from the assembly holding HotelStart count, and the true lets
		// an inactive object be found as well.
		Type type = typeof( HotelStart ).Assembly.GetTypes().FirstOrDefault( t => t.Name == name && typeof( MonoBehaviour ).IsAssignableFrom( t ) );
		return type == null ? null : UnityEngine.Object.FindObjectOfType( type, true );
	}

	/// <summary>
	/// Calls the public method, or sets the public property or field, with the arguments read
	/// as the parameters' types; missing ones are passed as their defaults.
	/// </summary>
	static void Call( object target, string member, string[] args )
	{
		Type type = target.GetType();
		// Among methods with this name and at least as many parameters as words, the one with the
		// fewest parameters wins. A bool parameter with no word and no default is passed false.
		MethodInfo method = type.GetMethods().Where( m => m.Name == member && m.GetParameters().Length >= args.Length )
			.OrderBy( m => m.GetParameters().Length ).FirstOrDefault();
		if ( method != null )
		{
			method.Invoke( target, method.GetParameters().Select( ( p, i ) => i < args.Length ? Parse( args[i], p.ParameterType )
				: p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance( p.ParameterType ) : null ).ToArray() );
			return;
		}
		// Properties and fields are tried only when no method fits, and they take the first word
		// as their value.
		if ( args.Length == 0 ) throw new ArgumentException( member + " needs a value" );
		PropertyInfo property = type.GetProperty( member );
		FieldInfo field = type.GetField( member );
		// A property without a public setter is passed over, and the name is then tried as a
		// public field.
		if ( property != null && property.GetSetMethod() != null )
			property.SetValue( target, Parse( args[0], property.PropertyType ) );
		else if ( field != null )
			field.SetValue( target, Parse( args[0], field.FieldType ) );
		else
			throw new MissingMemberException( type.Name, member );
	}

	static object Parse( string text, Type type )
	{
		// A nullable parameter is read as its underlying type. Enums are read by member name,
		// case-sensitive; everything else is read with invariant culture, so a decimal is written
		// 0.5.
		type = Nullable.GetUnderlyingType( type ) ?? type;
		return type.IsEnum ? Enum.Parse( type, text ) : Convert.ChangeType( text, type, CultureInfo.InvariantCulture );
	}

	static void Print()
	{
		CatRecord record = cat.Record;
		// An Emotion equal to zero prints as none, and the two flags print as words.
		Console.WriteLine( "  cat: {0} at {1}, energy {2}, health {3} {4}, check-in {5}, treatment {6}, emotion {7}",
			cat.State, cat.transform.position, record.Energy, record.Health, record.HealthStatus,
			record.CheckInComplete ? "done" : "open", record.MedicalTreatmentAvailable ? "available" : "none", cat.UI.Emotion == 0 ? "none" : cat.UI.Emotion.ToString() );
		IMiniGame game = MiniGameManager.Instance.CurrentMiniGame;
		var play = MiniGameManager.GetMiniGame<MiniGamePlay>();
		var medical = MiniGameManager.GetMiniGame<MiniGameMedical>();
		// With no current mini-game the name is none and the state is left empty; the play and
		// medical states print either way.
		Console.WriteLine( "  game: {0} {1}, play {2}, medical {3} {4}", game == null ? "none" : game.GetType().Name, game == null ? "" : game.CurrentState.ToString(),
			play.CurrentPlayState, medical.MedicalMiniGameType, medical.CurrentMedicalState );
		Menu menu = MenuManager.Instance.CurrentMenu;
		AudioSource sound = AudioManager.Instance.source;
		Console.WriteLine( "  menu: {0}, shutter {1}, view {2}, sound {3}", menu ? menu.name : "none",
			UIShutterMask.Instance.IsClosed ? "closed" : "open", IsometricCamera.Instance.State.state,
			sound.isPlaying ? sound.clip.name : "none" );
		TutorialHint hint = TutorialManager.ShownHint;
		Console.WriteLine( "  tutorial: {0}, dialog: {1}, hint: {2}", TutorialManager.Instance.CurrentTutorialStep, Dialog(),
			hint == null ? "none" : hint.gesture + " " + string.Join( " ", hint.positions.Select( p => ( (Vector2)p ).ToString() ) ) );
	}

	/// <summary>
	/// Reports only the first open dialog, in this order: cat file, mentor box, yes-no question.
	/// The mentor box counts as open whenever it is not hiding.
	/// </summary>
	static string Dialog()
	{
		if ( UICatFileDialog.Instance.gameObject.activeSelf ) return "cat file";
		if ( !UIMentorMessageBox.Instance.IsHiding ) return "mentor \"" + UIMentorMessageBox.Instance.Text + "\"";
		if ( UIMessageBoxYesNo.Instance.gameObject.activeSelf ) return "question \"" + UIMessageBoxYesNo.Instance.Text + "\"";
		return "none";
	}
}
