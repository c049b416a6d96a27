using System;
using elbeRo.Social;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace elbeRo.Social
{
    public class GPGSSocialPlatformManager : AbstractSocialPlatformManager<GPGSSocialPlatformManager>
    {
        /// <summary>
        /// Game Services settings.
        /// </summary>
        private GameServicesSettings currentSettings;

        public GPGSSocialPlatformManager()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance has authenticated.
        /// </summary>
        /// <value><c>true</c> if this instance has authenticated; otherwise, <c>false</c>.</value>
        public override bool IsUserAuthenticated
        {
            get
            {
                var auth = false;

                // The Play Games type is looked up by name at run time, so this compiles without
                // the plugin; if the plugin is absent the type is null and the user counts as not
                // signed in.
                var platformType = GetPlayGamesPlatformType();

                if (platformType != null)
                {
                    var inst = platformType.InvokeMember(
                        "Instance",
                        System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public,
                        null,
                        null,
                        null) as ISocialPlatform;

                    if (inst != null)
                    {
                        var user = inst.localUser;

                        if (user != null)
                        {
                            auth = user.authenticated;
                        }
                    }
                }

                // Both the manager's own state and the plugin's local user must agree; either one
                // alone reports false.
                return m_state == State.Authenticated && auth;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has default achievement banner.
        /// </summary>
        /// <value><c>true</c> if this instance has default achievement banner; otherwise, <c>false</c>.</value>
        public override bool HasDefaultAchievementsBanner
        {
            get
            {
                // This platform never supplies its own achievement banner.
                return false;
            }
        }

        /// <summary>
        /// Gets the play games platform type.
        /// </summary>
        /// <returns>The play games platform type.</returns>
        private static Type GetPlayGamesPlatformType()
        {
            // The name includes the Assembly-CSharp assembly, so the lookup only finds the plugin
            // when its scripts compile into that assembly.
            return Type.GetType("GooglePlayGames.PlayGamesPlatform,Assembly-CSharp");
        }

        /// <summary>
        /// Initialize the specified social platform manager. It allows the user to set a callback method.
        /// </summary>
        /// <param name="onSuccess">On success.</param>
        public override void Initialize(SocialSettings settings, Action<bool> onSuccess)
        {
            this.ShowDefaultAchievementPopup = settings.showDefaultAchievementsPopup;

            // Activate GPGS
            var platformType = GetPlayGamesPlatformType();
            // Activation is skipped silently when the plugin type cannot be found; initialization
            // still continues.
            if(platformType != null)
              platformType.InvokeMember("Activate", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public, null, null, null);

            // Throws InvalidCastException unless the settings passed in are GameServicesSettings.
            this.currentSettings = (GameServicesSettings)settings;

            // This overwrites the earlier assignment with the same field read through the cast
            // settings.
            this.ShowDefaultAchievementPopup = this.currentSettings.showDefaultAchievementsPopup;

            // The base call runs last, after activation, so the plugin is already the active
            // platform when it starts.
            base.Initialize(settings, onSuccess);
        }

        /// <summary>
        /// Resets all earned achievements.
        /// </summary>
        public override void ResetAchievements()
        {
        }
    }
}
