using System;
using UnityEngine;

namespace CatHotel.MiniGames
{
	/// <summary>
	/// The changes a mini-game makes to a cat's properties.
	/// </summary>
	[Serializable]
	public class MiniGameCatPropertiesChange
	{
		[Serializable]
		public struct Data
		{
			public CatPropertyType target;
			public int value;
		}

		public Data[] data = new Data[0];

		/// <summary>
		/// The change for the property, 0 where it has no entry.
		/// </summary>
		public int GetValue( CatPropertyType type )
		{
			int index = Array.FindIndex( data, entry => entry.target == type );
			return index < 0 ? 0 : data[index].value;
		}

		public void SetValue( CatPropertyType type, int value )
		{
			int index = Array.FindIndex( data, entry => entry.target == type );
			if ( index < 0 )
			{
				index = data.Length;
				Array.Resize( ref data, index + 1 );
				data[index].target = type;
			}
			data[index].value = value;
		}

		public MiniGameCatPropertiesChange Clone()
		{
			return new MiniGameCatPropertiesChange { data = (Data[])data.Clone() };
		}

		/// <summary>
		/// Adds each change to the record's property, kept within 0 to 100. No caller shows what the
		/// two flags do; they are kept as they are passed.
		/// </summary>
		public static void ApplyValuesToCat( CatRecord record, MiniGameCatPropertiesChange change, bool showChanges, bool silent, Action onApplied )
		{
			foreach ( Data entry in change.data )
			{
				switch ( entry.target )
				{
					case CatPropertyType.Energy:
						record.Energy = Mathf.Clamp( record.Energy + entry.value, 0, 100 );
						break;
					case CatPropertyType.Fun:
						record.Fun = Mathf.Clamp( record.Fun + entry.value, 0, 100 );
						break;
					case CatPropertyType.Health:
						record.Health = Mathf.Clamp( record.Health + entry.value, 0, 100 );
						break;
				}
			}

			if ( onApplied != null )
				onApplied();
		}
	}
}
