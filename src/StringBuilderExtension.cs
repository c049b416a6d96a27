using UnityEngine;
using System.Text;

/// there is apparently no generic clear method in StringBuilder
public static class StringBuilderExtension
{
	public static void Clear(this StringBuilder stringBuilder)
	{
		// Capacity is lowered after Length, since Capacity cannot be set below Length.
		stringBuilder.Length   = 0;
		stringBuilder.Capacity = 1;
	}
}
