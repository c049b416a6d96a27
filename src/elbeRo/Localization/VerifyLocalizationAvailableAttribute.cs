using System;

namespace elbeRo.Localization
{
	/// <summary>
	/// Marks a field whose key the editor checks against the localization table.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field )]
	public class VerifyLocalizationAvailableAttribute : Attribute
	{
	}
}
