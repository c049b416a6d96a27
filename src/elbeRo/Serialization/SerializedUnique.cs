using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace elbeRo.Serialization
{
	/// <summary>
	/// A record with a Guid made once when the record is made, and serialized with it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SerializedUnique
	{
		[DataMember]
		[SerializeField]
		string guid = System.Guid.NewGuid().ToString();

		public string Guid
		{
			get { return this.guid; }
		}
	}
}
