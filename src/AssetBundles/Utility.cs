using UnityEngine;

namespace AssetBundles
{
    public class Utility
    {
        public const string AssetBundlesOutputPath = "AssetBundles";

        /// <summary>
        /// Get the platform directory of a build target.
        /// </summary>
        public static string GetPlatformName()
        {
            return GetPlatformForAssetBundles(Application.platform);
        }

        /// <summary>
        /// Get the platform directory of a runtime platform
        /// </summary>
        private static string GetPlatformForAssetBundles(RuntimePlatform platform)
        {
            // Every runtime platform maps to the same folder name; the platform argument is never
            // consulted.
            return "StreamingAssets";
        }
    }
}
