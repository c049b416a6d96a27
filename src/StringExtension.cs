/// <summary>
/// Fills tokens such as {MENTORNAME} in localized texts.
/// </summary>
public static class StringExtension
{
	public static string Substitute( this string text, string token, string value )
	{
		return text.Replace( token, value );
	}
}
