using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// Operations whose implementation depends on the native platform.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Creates a platform configuration for use by Native game services.
        /// </summary>
        /// <param name="clientConfig">Client config.</param>
        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Gets the player stats for the currently signed in user.
        /// PlayerStats structure.
        /// </summary>
        /// <returns>The player stats.</returns>
        /// <param name="apiClientPtr">Api client object</param>
        /// <param name="callback">Callback to return the CommonStatusCode
        /// and PlayerStats structure.</param>
        void GetPlayerStats(IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Set the gravity for android popups.
        /// </summary>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
