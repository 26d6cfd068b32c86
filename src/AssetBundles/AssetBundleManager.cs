/*
 * Keeps process-wide static tables: loaded bundles with their reference counts, load errors by
 * bundle name, and the operations still in progress. LoadAssetAsync creates the manager object on
 * its first call so that Update gets run, then loads the bundle from disk at once or bumps its
 * count, and queues an operation. Each frame, Update polls the queue and drops every operation
 * whose Update returns false. Operations call GetLoadedAssetBundle to find either their bundle or
 * its error.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Loads each bundle once from Utility's folder and drives the load operations in progress each
    /// frame. Its object is made by the first load and kept across scenes.
    /// </summary>
    public class AssetBundleManager : MonoBehaviour
    {
        private static AssetBundleManager s_Instance;
        private static readonly Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
        private static readonly Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();
        private static readonly List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();

        public static AssetBundleManifest AssetBundleManifestObject { get; set; }

        /// <summary>
        /// The loaded bundle, or null with the error when its file could not be loaded.
        /// </summary>
        public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
        {
            if (m_DownloadingErrors.TryGetValue(assetBundleName, out error))
            {
                return null;
            }

            LoadedAssetBundle bundle;
            m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
            return bundle;
        }

        /// <summary>
        /// drm is accepted for the bundle's owner and is not decoded here.
        /// </summary>
        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type, string drm)
        {
            if (!s_Instance)
            {
                GameObject go = new GameObject("AssetBundleManager");
                s_Instance = go.AddComponent<AssetBundleManager>();
                // The object, and with it the per-frame polling, survives scene loads. The tables
                // are static and outlive it regardless.
                DontDestroyOnLoad(go);
            }

            LoadAssetBundle(assetBundleName);
            AssetBundleLoadAssetOperation operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
            m_InProgressOperations.Add(operation);
            return operation;
        }

        private static void LoadAssetBundle(string assetBundleName)
        {
            LoadedAssetBundle bundle;
            if (m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle))
            {
                bundle.m_ReferencedCount++;
                return;
            }

            // The file is looked up under the output folder, then the platform name, then the
            // bundle name, joined with the OS path separator.
            string path = Path.Combine(Utility.AssetBundlesOutputPath, Utility.GetPlatformName(), assetBundleName);
            AssetBundle assetBundle = AssetBundle.LoadFromFile(path);
            if (assetBundle == null)
            {
                // A failure stores the error but adds no entry, so every later request for this
                // bundle tries the file again. Until one succeeds, GetLoadedAssetBundle returns
                // the error, which makes waiting operations report done.
                m_DownloadingErrors[assetBundleName] = "Failed to load AssetBundle " + assetBundleName + " from " + path;
                return;
            }
            m_DownloadingErrors.Remove(assetBundleName);
            m_LoadedAssetBundles.Add(assetBundleName, new LoadedAssetBundle(assetBundle));
        }

        void Update()
        {
            // The index moves on only when nothing was removed, so removing the operation at i
            // does not skip the one that slides into its place.
            for (int i = 0; i < m_InProgressOperations.Count;)
            {
                if (!m_InProgressOperations[i].Update())
                {
                    m_InProgressOperations.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
    }
}
