using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using elbeRo.Serialization;

/// Runtime storage of unique records of a type that derives from Serialization.SerializedUnique
namespace elbeRo.Database
{
	// classes that are serializable and manage their own unique Guid values
	// have the same problem and can use this wrapper class inline
	
	[Serializable]
	[DataContract]
	public class RuntimeDatabase<RecordType> : IEnumerable, IEnumerable<RecordType> where RecordType : SerializedUnique
	{
		// categorized list of records
		[DataMember]
		[SerializeField]
		Dictionary<string, RecordType> records = new Dictionary<string, RecordType>();
		
		// optional copy constructor for duplicating records
		public RuntimeDatabase( RuntimeDatabase<RecordType> rhs )
		{
			this.records = new Dictionary<string, RecordType>();
			// The copy is shallow: both databases share the same record objects, only the
			// dictionary is new.
			this.records = new Dictionary<string, RecordType>( rhs.records );
		}

		// empty database
		public RuntimeDatabase()
		{
		}

		// generic enumerator interface to records
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Dictionary value order is unspecified, so callers must not rely on record order.
			return this.records.Values.GetEnumerator();
		}

		// accessor for records
		public int Count
		{
			get { return this.records.Count; }
		}
		
		// return all records in the database as an array (kind of manual interface to ICollection,
		// as conversion might fail
		public RecordType[] ToArray()
		{
			RecordType[] arr = new RecordType[ this.records.Values.Count ];
			
			this.records.Values.CopyTo( arr, 0 );
			
			return arr;
		}

		// find a record in the database by alpha-numeric "Guid" key
		public RecordType GetByGUID( string guid )
		{
			RecordType record;
			
			// test if the item exists
			if ( guid != null && this.records.TryGetValue( guid, out record ) )
			{
				// return it
				return record;
			}
			else
			{
				// return nothing
				return null;
			}
		}
		
		/// <summary>
		/// Same as GetByGUID, but separates a missing record from the null guid case with a bool.
		/// </summary>
		public bool TryGetByGUID( string guid, out RecordType record )
		{
			if ( guid == null )
			{
				record = null;
				return false;
			}

			// The null check above is needed because TryGetValue throws on a null key.
			return this.records.TryGetValue( guid, out record );
		}
		
		// add a record to the database
		public bool Add( RecordType record )
		{
			// A duplicate Guid is refused without replacing the stored record.
			if ( this.records.ContainsKey( record.Guid ) )
			{
				return false;
			}
			
			this.records.Add( record.Guid, record );
			
			return true;
		}

		public bool Remove( string guid )
		{
			// A null guid throws ArgumentNullException from the dictionary.
			return this.records.Remove( guid );
		}
		
		public bool Remove( RecordType record)
		{
			return this.Remove( record.Guid );
		}
		
		// return the first record - if any record - that is true to predicate
		public RecordType FindFirst( Predicate<RecordType> predicate )
		{
			foreach ( KeyValuePair<string, RecordType> kvp in records )
			{
				if ( predicate( kvp.Value ) )
				{
					return kvp.Value;
				}
			}
		
			return null;
		}
		
		// return all records that match the predicate
		public List<RecordType> FindAll( Predicate<RecordType> predicate )
		{
			List<RecordType> list = new List<RecordType>();
			
			foreach ( KeyValuePair<string, RecordType> kvp in records )
			{
				if ( predicate( kvp.Value ) )
				{
					list.Add( kvp.Value );
				}
			}
		
			return list;
		}
		
		// callback for enumerating the records
		public delegate void RecordDelegate( RecordType record );
		
		// enumerate each record, invoking the callback with that record
		public void ForEach( RecordDelegate callback )
		{
			// Copies values first so the callback can add or remove records without breaking
			// enumeration.
			RecordType[] arr = new RecordType[ this.Count ];
			
			this.records.Values.CopyTo( arr, 0 );
			
			foreach ( RecordType record in arr )
			{
				callback( record );
			}
		}
		
		// IEnumerable<RecordType>
		public IEnumerator<RecordType> GetEnumerator()
		{
			return this.records.Values.GetEnumerator();
		}
	}
}
