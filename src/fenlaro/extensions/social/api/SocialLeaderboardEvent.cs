using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.extensions.social.api
{
	public class SocialLeaderboardEvent : Event
	{
		public enum Type
		{
			SHOW_LEADERBOARD
		}

		public SocialLeaderboardEvent(Type type) : base(type) { }
	}
}
