using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace elbeRo.Database
{
	// non-generic base type, so databases of any asset type can be kept in one list
	public class AbstractDatabase : ScriptableObject
	{
	}

	// flat I.D. based storage for an "asset" that requires a many-to-one resolve
	// this means only one of the asset type will ever exist, but any number of
	// persistable references to it can be made
	public abstract class AbstractDatabase<T> : AbstractDatabase, IEnumerable, IEnumerable<T>, IGenericCollection where T : ScriptableObject, IIdAsset
	{
		// list of the D.B. assets in the project, always contiguous with nulls trimmed if assets are deleted
		[VerifyContiguous]
		[SerializeField]
		List<T> assets;

		// dictionary to search by asset's id key
		Dictionary<string, T> dict;

		// enumerator interface
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Enumerates the serialized list in order, so deleted entries may appear as null here,
			// unlike in the dictionary.
			return this.assets.GetEnumerator();
		}

		// asset type is dictated by this class' generic type argument
		public Type AssetType
		{
			get { return typeof(T); }
		}
	
		// explicitly disable instantiation
		protected AbstractDatabase() {}
	
		// create an empty database if not yet created, and build
		protected virtual void OnEnable()
		{
			if ( this.assets == null )
			{
				this.assets = new List<T>();
			}
			
			// Rebuilt on every enable, so ids changed while enabled are not searchable until the
			// next enable.
			this.BuildDictionary();
		}
		
		// create a search dictionary from the "Id" field of the assets
		void BuildDictionary()
		{
			this.dict = new Dictionary<string, T>();
		
			for ( int i = 0; i < this.assets.Count; ++i )
			{
				if ( this.assets[i] != null )
				{
					// Indexer assignment means a duplicate id keeps the later asset instead of
					// throwing; a null Id would throw here.
					this.dict[ this.assets[i].Id ] = this.assets[i];
				}
			}
		}
		
		// dictionary search
		public bool TryGetAsset( string id, out T asset )
		{
			// Throws on a null id, because Dictionary rejects null keys.
			return this.dict.TryGetValue( id, out asset );
		}
		
		// simple method to get the number of assets in the store
		public int GetAssetCount()
		{
			return this.assets.Count;
		}
		
		// read at index
		public T GetAssetAt( int index )
		{
			// No bounds check; an out-of-range index throws ArgumentOutOfRangeException.
			return this.assets[index];
		}
		
		// find all assets that match the predicate
		public List<T> FindAll( Predicate<T> pred )
		{
			int count = this.assets.Count;
			List<T> list = new List<T>();
			
			for ( int i = 0; i < count; ++i )
			{
				// The predicate receives list entries as they stand, nulls included, so it must
				// tolerate null.
				if ( pred( this.assets[i] ) )
				{
					list.Add( this.assets[i] );
				}
			}
			
			return list;
		}

		// find the first asset that matches the predicate
		public T FindFirst( Predicate<T> pred )
		{
			int count = this.assets.Count;
			
			for ( int i = 0; i < count; ++i )
			{
				if ( pred( this.assets[i] ) )
				{
					return this.assets[i];
				}
			}
			
			// Returned both when no asset matches and when the list is empty.
			return null;
		}

		// generic collection iterator
		public IEnumerator<T> GetEnumerator()
		{
			return this.assets.GetEnumerator();
		}
	}
}
