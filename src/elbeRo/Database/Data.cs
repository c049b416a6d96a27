using UnityEngine;
using System;
using System.Collections.Generic;

namespace elbeRo.Database
{
	// a singleton data store that ensures one copy of each class, exists for
	// any number of number persistable serialzable references
	// the Data component is the content storage, and AssetRef the actual retriever
	[ExecuteInEditMode]
	public class Data : MonoBehaviourSingleton<Data>
	{
		// repository of asset databases
		[SerializeField]
		List<AbstractDatabase> databases;

		// initializer for the search dictionary
		protected override void OnEnable ()
		{
			// Base call first so the singleton is set up before the list is touched.
			base.OnEnable ();
			
			// this assures that the field database is initialized with at least
			// an empty list
			if ( this.databases == null )
			{
				this.databases = new List<AbstractDatabase>();
			}
		}
		
		// dictionary for fast searches
		Dictionary<Type, AbstractDatabase> dict;
		
		// repository dictionary that is constructed on demand
		Dictionary<Type, AbstractDatabase> Dict
		{
			get
			{
				if ( this.dict == null )
				{
					// Built once on first use; databases added to the list afterwards are not
					// found until dict is reset.
					this.InitDictionary();
				}
			
				return this.dict;
			}
		}
		
		// build the dictionary from the list, converting the generic <T>databases
		// to the base type
		void InitDictionary()
		{
			this.dict = new Dictionary<Type, AbstractDatabase>();
			
			// evaluate each database in the list
			for ( int i = 0; i < this.databases.Count; ++i )
			{
				if ( this.databases[i] != null )
				{
					IGenericCollection collection = this.databases[i] as IGenericCollection;
				
					// add each element to the dictionary using the abstract database's
					// asset type
					if ( collection != null )
					{
						// Keyed by asset type, so a second database for the same type replaces the
						// first.
						this.dict[ collection.AssetType ] = this.databases[i];
					}
				}
			}
		}
		
		// called from other methods - an internal accessor to the dictionary
		// object and its singleton instance
		public static bool TryGetDatabase<T>( out AbstractDatabase<T> database ) where T : ScriptableObject, IIdAsset
		{
			// clear the value
			database = null;
			
			AbstractDatabase abstractDatabase;

			// get a database of type T
			bool success = Instance.Dict.TryGetValue( typeof( T ), out abstractDatabase );
		
			// if it successfully resolves a database of valid type T,
			// the reference is unpacked and returned:
			if ( success && abstractDatabase && abstractDatabase is AbstractDatabase<T> )
			{
				// Keyed by typeof(T); the type check guards against a database whose AssetType
				// does not match its real generic type.
				database = (AbstractDatabase<T>)abstractDatabase;
				return success;
			}
			else
			{
				// Also false when the database entry has been destroyed, since the Unity bool test
				// fails.
				return false;
			}
		}
		
		// find the one and only instance of an asset with the id matching "id"
		public static bool TryGetAsset<T>( string id, out T asset ) where T : ScriptableObject, IIdAsset
		{
			AbstractDatabase<T> database;
			
			// if the database of type T is found
			if ( TryGetDatabase( out database ) )
			{
				// return the asset reference for id
				return database.TryGetAsset( id, out asset );
			}
			else
			{
				// return fail
				asset = null;
				// Asset is cleared so callers never read a stale value after failure.
				return false;
			}
		}
		
		// returns the number of assets in the database of type T, or 0 if not initialized
		public static int GetAssetCount<T>() where T : ScriptableObject, IIdAsset
		{
			AbstractDatabase<T> database;

			// if the database of type T is found
			if ( TryGetDatabase( out database ) )
			{
				return database.GetAssetCount();
			}
			else
			{
				// Zero means either no database for T or an empty one; the two are not told apart.
				return 0;
			}
		}
		
		// returns the object of type T at "index" (assuming 0 index explicit zero)
		public static T GetAssetAt<T>( int index ) where T : ScriptableObject, IIdAsset
		{
			AbstractDatabase<T> database;

			// if the database of type T is found
			if ( TryGetDatabase( out database ) )
			{
				// Out-of-range indices still throw from the database; only a missing database
				// yields null.
				return database.GetAssetAt( index );
			}
			else
			{
				return null;
			}
		}
	}
}
