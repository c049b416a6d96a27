using UnityEngine;
using System;
using System.Runtime.Serialization;

namespace elbeRo.Database
{
	// asset reference that is guaranteed persistent
	[Serializable]
	[DataContract]
	public class AssetRef<T> where T : ScriptableObject, IIdAsset
	{
		// the asset Id which is the persistent form of this class' state
		[DataMember]
		[SerializeField]
		string id = IdAsset.InvalidId;
		
		// the actual asset pointer, which is resolved as needed
		[NonSerialized, IgnoreDataMember]
		T asset;

		// access the state of this reference, which is automatically looked up if null
		[IgnoreDataMember]
		public T Asset
		{
			get
			{
				// resolve the asset from the id if necessary
				if ( this.asset == null && this.id != IdAsset.InvalidId )
				{
					// Resolved result is cached in the field; a failed lookup leaves it null, so
					// the next read retries.
					Data.TryGetAsset( this.id, out this.asset );
				}
				
				return this.asset;
			}
			set
			{
				// eliminate any reeferences if assigned null
				if ( value == null )
				{
					this.asset = null;
					this.id = IdAsset.InvalidId;
				}
				else
				{
					this.asset = value;
					// Keeps id and asset in step so the serialized id always names the assigned
					// asset.
					this.id = this.asset.Id;
				}
			}
		}

		// reads the id only, the Asset value should be used to lookup the value
		[IgnoreDataMember]
		public string Id
		{
			get { return this.id; }
			
			// also unresolve the Asset if the Id is changed
			set
			{
				this.id = value;
				// Dropping the cached asset forces the next Asset read to resolve the new id.
				this.asset = null;
			}
		}
		
		// implicit conversion for constructing a new reference of T
		public static implicit operator AssetRef<T>( T asset )
		{
			return new AssetRef<T>( asset );
		}
	
		// implicit conversion to retrieve a resolved value of T
		public static implicit operator T( AssetRef<T> reference )
		{
			// A null reference throws NullReferenceException here rather than converting to null.
			return reference.Asset;
		}
	
		// construct a reference from an T instance
		public AssetRef( T asset )
		{
			this.asset = asset;
			// The bool test is Unity's null test, so a destroyed asset stores InvalidId too.
			this.id = asset ? asset.Id : IdAsset.InvalidId;
		}
		
		// construct a reference from a guid string
		public AssetRef( string id )
		{
			this.asset = null;
			this.id = id;
		}
	}
}
