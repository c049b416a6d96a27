using System;
using System.Runtime.Serialization;
using elbeRo.Serialization;

namespace CatHotel
{
	public enum CatPropertyType
	{
		Energy,
		Fun,
		Health
	}

	/// <summary>
	/// Healthy first; the others name the treatment a cat needs.
	/// </summary>
	public enum CatHealthType
	{
		Healthy,
		Vaccination,
		WormAttack,
		EarMites
	}

	/// <summary>
	/// A cat's saved state; its properties run from 0 to 100.
	/// </summary>
	[Serializable]
	[DataContract]
	public class CatRecord : SerializedUnique
	{
		[DataMember]
		public int Energy = 100;
		[DataMember]
		public int Fun = 50;
		[DataMember]
		public int Health = 100;
		[DataMember]
		public CatHealthType HealthStatus;
		[DataMember]
		public bool CheckInComplete;
		[DataMember]
		public bool MedicalTreatmentAvailable = true;
	}

	/// <summary>
	/// The player's saved state.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PlayerRecord : SerializedUnique
	{
	}
}
