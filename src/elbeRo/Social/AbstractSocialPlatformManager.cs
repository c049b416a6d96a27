/*
 * Tracks one sign-in attempt through State. Initialize marks it Authenticating and asks Unity's
 * Social.localUser to authenticate. The callback then records Authenticated or Failed before
 * passing the result to onSuccess, which may be null. IsUserAuthenticated is true only in the
 * Authenticated state.
 */
using System;

namespace elbeRo.Social
{
	/// <summary>
	/// Base of the platform managers: signs the local user in through Social and keeps the outcome.
	/// </summary>
	public abstract class AbstractSocialPlatformManager<T> where T : AbstractSocialPlatformManager<T>
	{
		public enum State
		{
			None,
			Authenticating,
			Authenticated,
			Failed
		}

		/// <summary>
		/// Starts at None, so IsUserAuthenticated stays false until a successful callback.
		/// </summary>
		protected State m_state = State.None;

		public bool ShowDefaultAchievementPopup { get; protected set; }

		public virtual bool IsUserAuthenticated
		{
			get { return m_state == State.Authenticated; }
		}

		public virtual bool HasDefaultAchievementsBanner
		{
			get { return false; }
		}

		public virtual void Initialize( SocialSettings settings, Action<bool> onSuccess )
		{
			m_state = State.Authenticating;
			UnityEngine.Social.localUser.Authenticate( delegate( bool success )
			{
				m_state = success ? State.Authenticated : State.Failed;
				if ( onSuccess != null )
				{
					onSuccess( success );
				}
			} );
		}

		public abstract void ResetAchievements();
	}
}
