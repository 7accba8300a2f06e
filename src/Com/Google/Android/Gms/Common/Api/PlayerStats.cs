/*
 * C# mirrors of Android games API interfaces: results carry a Status and reach a ResultCallback,
 * and player stats are loaded this way.
 */
namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {
		Status getStatus();
	}
}
namespace Com.Google.Android.Gms.Common.Api {
	/// <summary>
	/// The constraint limits R to Result types, so onResult can always read getStatus.
	/// </summary>
	public interface ResultCallback<R>
		where R : Result
	{
		void onResult(R arg_Result_1);
	}

}
namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats {
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
		PlayerStats getPlayerStats();
	}
}
