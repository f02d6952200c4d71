// Stand-in for Yomob's TGSDK Unity plugin (Together.TGSDK): after Initialize every scene can show an ad, and
// showing one reports show, complete, reward and close on the next frame so the game's reward path runs.
using System;

namespace Together
{
    public static class TGSDK
    {
        private static bool s_initialized;

        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> CPAdLoadedCallback;
        public static Action<string> VideoAdLoadedCallback;
        public static Action<string> AdShowSuccessCallback;
        public static Action<string> AdShowFailedCallback;
        public static Action<string> AdCompleteCallback;
        public static Action<string> AdCloseCallback;
        public static Action<string> AdClickCallback;
        public static Action<string> AdRewardSuccessCallback;
        public static Action<string> AdRewardFailedCallback;
        public static Action<string, string> BannerLoadedCallback;
        public static Action<string, string, string> BannerFailedCallback;
        public static Action<string, string> BannerClickCallback;
        public static Action<string, string> BannerCloseCallback;

        public static void Initialize(string appId)
        {
            s_initialized = true;
        }

        public static void SetDebugModel(bool debug)
        {
        }

        public static void PreloadAd()
        {
            // Reports success with "ok" on the next frame without loading anything, so no preload
            // ever fails.
            SdkCallbacks.NextFrame(() =>
            {
                if (PreloadAdSuccessCallback != null)
                    PreloadAdSuccessCallback("ok");
            });
        }

        /// <summary>
        /// True for every scene once Initialize has run; TGSDK instead reports whether an ad for
        /// that scene is ready.
        /// </summary>
        public static bool CouldShowAd(string sceneId)
        {
            return s_initialized;
        }

        public static void ShowAd(string sceneId)
        {
            SdkCallbacks.NextFrame(() =>
            {
                if (AdShowSuccessCallback != null)
                    AdShowSuccessCallback(sceneId);
                if (AdCompleteCallback != null)
                    AdCompleteCallback(sceneId);
                if (AdRewardSuccessCallback != null)
                    AdRewardSuccessCallback(sceneId);
                if (AdCloseCallback != null)
                    AdCloseCallback(sceneId);
            });
        }

        public static void ShowTestView(string sceneId)
        {
        }
    }
}
