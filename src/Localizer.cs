using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key, from the table Resources/Localization: one "key=text" a line.
/// </summary>
public static class Localizer
{
	static Dictionary<string, string> table;

	/// <summary>
	/// The text for the key; a missing key gives the fallback, or the key itself.
	/// </summary>
	public static string Get( string key, string fallback = null )
	{
		if ( table == null )
		{
			table = new Dictionary<string, string>();
			TextAsset asset = Resources.Load<TextAsset>( "Localization" );
			foreach ( string line in asset.text.Split( '\n' ) )
			{
				int separator = line.IndexOf( '=' );
				if ( separator > 0 )
					table[line.Substring( 0, separator ).Trim()] = line.Substring( separator + 1 ).Trim();
			}
		}
		string text;
		return table.TryGetValue( key, out text ) ? text : fallback ?? key;
	}
}
