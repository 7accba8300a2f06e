/*
 * Shared Play Games enums and the invitation delegate, covering the read source and the
 * leaderboard collection, start point and time span to query.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;


namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		/// <summary>
		/// Listed first, so ReadCacheOrNetwork is the zero default.
		/// </summary>
		ReadCacheOrNetwork,
		ReadNetworkOnly
	}
}
namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,bool shouldAutoAccept);
}
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardCollection
	{
		Public = 1,
		Social = 2
	}
}
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered = 2
	}
}
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardTimeSpan
	{
		Daily = 1,
		Weekly,
		AllTime
	}
}
