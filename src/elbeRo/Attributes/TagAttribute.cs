using System;

namespace elbeRo.Attributes
{
	/// <summary>
	/// Marks a string field that holds a tag, so the inspector offers the project's tags.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field )]
	public class TagAttribute : Attribute
	{
	}
}
