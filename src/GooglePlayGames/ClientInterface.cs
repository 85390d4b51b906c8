/*
 * Declares an internal interface for platform-specific client work: fetching player stats through
 * a native client pointer with a status callback, building a platform configuration, setting popup
 * gravity and creating a token client. It also declares a progress-reporting delegate.
 */
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;
    using GooglePlayGames.OurUtils;

    internal interface IClientImpl
    {
        void GetPlayerStats(IntPtr apiClientPtr,
                            Action<CommonStatusCodes, PlayerStats> callback);

        PlatformConfiguration CreatePlatformConfiguration(
                PlayGamesClientConfiguration clientConfig);

        void SetGravityForPopups(IntPtr apiClient,
                        Gravity gravity);

        TokenClient CreateTokenClient(bool reset);
    }

    internal delegate void ReportProgress(string id, double progress,
                                            Action<bool> callback);
}
