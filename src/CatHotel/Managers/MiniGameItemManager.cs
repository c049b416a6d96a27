using System;
using System.Collections.Generic;
using CatHotel.MiniGames;

namespace CatHotel.Managers
{
	public enum BoostType
	{
		None,
		SingleBoost,
		DoubleBoost,
		TripleBoost,
		QuadraBoost
	}

	/// <summary>
	/// A set of medicines and what it boosts.
	/// </summary>
	[Serializable]
	public class MedicalItem
	{
		public MedicalItemType ItemType;
		public bool HasBonusEffect;
		public BoostType ItemBoostType;
	}

	/// <summary>
	/// The item sets the mini-games use.
	/// </summary>
	public class MiniGameItemManager : MonoBehaviourSingleton<MiniGameItemManager>
	{
		public List<MedicalItem> medicalItems = new List<MedicalItem>();

		public MedicalItem GetMedicalItem( MedicalItemType type )
		{
			return medicalItems.Find( item => item.ItemType == type );
		}
	}
}
