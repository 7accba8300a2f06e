/*
 * Declares the internal seam the Play Games client goes through for platform configuration, OAuth
 * tokens and player stats, plus a progress-report delegate.
 */
using System;
using UnityEngine;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	/// <summary>
	/// GetPlayerStats takes a raw native client pointer and answers through a callback carrying a
	/// status code and the stats.
	/// </summary>
	internal interface IClientImpl
	{
		/// <summary>
		/// Creates the platform configuration (holds the callbacks for multiplayer).
		/// </summary>
		PlatformConfiguration CreatePlatformConfiguration();

		/// <summary>
		/// Creates the OAuth Token retrieval mechanism - used by PlayGamesClientConfiguration.
		/// </summary>
		/// <returns>The token client.</returns>
		/// <param name="reset">If <c>true</c> this will clear the cached token.</param>
		TokenClient CreateTokenClient(bool reset);

		/// <summary>
		/// Gets the player stats.
		/// </summary>
		/// <returns>The player stats.</returns>
		/// <param name="callback">Callback.</param>
		void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);

	}

	/// <summary>
	/// The result of reporting progress for an id arrives later through the bool callback.
	/// </summary>
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
