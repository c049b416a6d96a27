using System;

namespace elbeRo.Social
{
	/// <summary>
	/// Settings of the Play Games services.
	/// </summary>
	[Serializable]
	public class GameServicesSettings : SocialSettings
	{
	}
}
