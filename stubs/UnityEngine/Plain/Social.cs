// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (Unity engine): the local platform, whose user never signs in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;

		// The platform in use; a plugin (Google Play Games) may set itself here when activated.
		public static ISocialPlatform Active
		{
			get { if (active == null) active = new Local(); return active; }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowAchievementsUI();
	}

	// No social service is reachable here: sign-in fails and there is nothing to show.
	public class Local : ISocialPlatform
	{
		readonly LocalUser user = new LocalUser();

		public ILocalUser localUser { get { return user; } }
		public void ShowAchievementsUI() { }

		class LocalUser : ILocalUser
		{
			public string id { get { return "0"; } }
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}
	}
}
