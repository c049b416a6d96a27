using System;
using UnityEngine;

/// <summary>
/// A sprite kept in serialized data.
/// </summary>
[Serializable]
public class SerializedSprite
{
	public Sprite sprite;
}
