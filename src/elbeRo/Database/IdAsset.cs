using UnityEngine;

namespace elbeRo.Database
{
	// abstract database asset type that implements IIdAsset
	// classes that inherit from IdAsset can be handled by AbstractDatabase
	public abstract class IdAsset : ScriptableObject, IIdAsset
	{
		// id that functions as a GUID for a resource
		[SerializeField, HideInInspector]
		string id = IdAsset.InvalidId;

		// value of an id that refers to no asset
		public static readonly string InvalidId = null;
	
		// read the GUID
		public string Id
		{
			// Stays InvalidId (null) until a value is serialized into the field, so lookups by
			// this id will not find the asset.
			get { return id; }
		}
	}
}
