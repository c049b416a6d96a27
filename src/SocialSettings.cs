using System;

/// <summary>
/// Settings a social platform manager is initialized with.
/// </summary>
[Serializable]
public class SocialSettings
{
	public bool showDefaultAchievementsPopup;
}
