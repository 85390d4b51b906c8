using System;

namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Banner ad callback methods interface.
    /// </summary>
    public interface IBannerAdListener
    {
        /// <summary>
        /// Ad loaded event handler.
        /// </summary>
        /// <param name="isPrecache">Falg determines ad precaching.</param>
        void onBannerLoaded(bool isPrecache);

        /// <summary>
        /// Called when no banner ads are available at the moment.
        /// </summary>
        void onBannerFailedToLoad();

        /// <summary>
        /// Called right before banner is shown.
        /// </summary>
        void onBannerShown();

        /// <summary>
        /// Called when used touches banner ad.
        /// </summary>
        void onBannerClicked();
    }

    /// <summary>
    /// Interface callback void non skippable video ad.
    /// </summary>
    public interface INonSkippableVideoAdListener
    {
        /// <summary>
        /// Void non skippable video loaded callback.
        /// </summary>
        void onNonSkippableVideoLoaded();

        /// <summary>
        /// Void non skippable video failed to load callback.
        /// </summary>
        void onNonSkippableVideoFailedToLoad();

        /// <summary>
        /// Void non skippable video shown callback.
        /// </summary>
        void onNonSkippableVideoShown();

        /// <summary>
        /// Void non skippable video finished callback.
        /// </summary>
        void onNonSkippableVideoFinished();

        /// <summary>
        /// Void non skippable video closed callback.
        /// </summary>
        /// <param name="finished"> Determines that the video playback was not interrupted.</param>
        void onNonSkippableVideoClosed(bool finished);
    }

    /// <summary>
    /// Android permission services response.
    /// </summary>
    public interface IPermissionGrantedListener
    {
        /// <summary>
        /// Function processing of the response to requesting permission WRITE_EXTERNAL_STORAGE.
        /// </summary>
        /// <param name="result">Request result.</param>
        void writeExternalStorageResponse(int result);

        /// <summary>
        /// Function processing of the response to requesting permission ACCESS_COARSE_LOCATION.
        /// </summary>
        /// <param name="result">Request result.</param>
        void accessCoarseLocationResponse(int result);
    }
}
