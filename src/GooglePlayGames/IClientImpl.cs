/*
 * Declares the platform hooks the Play Games client relies on: fetching player stats through a
 * native API client pointer, setting popup gravity, building a platform configuration from client
 * settings, and creating a token client with a reset flag.
 */
using System;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        void GetPlayerStats(IntPtr apiClientPtr, System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);

        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);
    }
}
