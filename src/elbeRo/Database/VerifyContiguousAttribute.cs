using System;

namespace elbeRo.Database
{
	/// <summary>
	/// Marks a serialized list the editor keeps contiguous, with no null entries.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field )]
	public class VerifyContiguousAttribute : Attribute
	{
	}
}
