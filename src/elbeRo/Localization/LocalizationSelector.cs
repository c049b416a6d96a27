using System;
using UnityEngine;

namespace elbeRo.Localization
{
	[Serializable]
	public class LocalizationSelector
	{
		/// <summary>
		/// Serialized so the key is set in the inspector; LocaID only exposes it.
		/// </summary>
		[SerializeField, VerifyLocalizationAvailable]
		string locaID = string.Empty;
		[SerializeField]
		string filter = string.Empty;
		/// <summary>
		/// Gets the LocalizationID
		/// </summary>
		/// <value>The localization ID.</value>
		public string LocaID { get { return locaID; } }
		/// <summary>
		/// Gets the localized string.
		/// </summary>
		/// <value>The localized string.</value>
		public string LocalizedString { get { return Localizer.Get(LocaID, null); } }

		public LocalizationSelector(string filter = null)
		{
			// A null argument overwrites the serialized empty default, so filter can be null here.
			this.filter = filter;
		}
	}
}
