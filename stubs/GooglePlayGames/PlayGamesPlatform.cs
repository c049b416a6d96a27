// Stand-in for the Play Games sign-in service: its local user signs in at once.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate( Action<bool> callback )
			{
				authenticated = true;
				callback( true );
			}
		}

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public ILocalUser localUser { get; } = new LocalUser();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}
	}
}
