/*
 * Waits for a named bundle to appear in AssetBundleManager, then starts an async load of all its
 * assets and lets callers load single assets or typed sets from it. Update is polled: it returns
 * true while the bundle is not yet loaded and false once the request exists. IsDone ends the wait
 * on a download error or when the load-all request finishes.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace AssetBundles
{
    public class AssetBundleLoadAllOperation : AssetBundleLoadOperation
    {
        protected string m_AssetBundleName;
        protected string m_DownloadingError;
        protected AssetBundleRequest m_Request;
        private AssetBundle m_bundle;

        public AssetBundleLoadAllOperation(string bundleName)
        {
            m_AssetBundleName = bundleName;
        }

        /// <summary>
        /// Returns null until Update has found the bundle.
        /// </summary>
        [CanBeNull]
        public T GetAsset<T>(string assetname) where T : Object
        {
            if (m_bundle == null)
            {
                return null;
            }

            return m_bundle.LoadAsset<T>(assetname);
        }

        public AssetBundleRequest GetAssetAsync<T>(string assetname)
        {
            if (m_bundle == null)
            {
                return null;
            }

            return m_bundle.LoadAssetAsync<T>(assetname);
        }

        public override bool Update()
        {
            if (m_Request != null)
            {
                return false;
            }

            // This call also fills m_DownloadingError, which IsDone reads to stop waiting.
            LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
            if (bundle != null)
            {
                m_bundle = bundle.m_AssetBundle;
                m_Request = m_bundle.LoadAllAssetsAsync();
                return false;
            }

            return true;
        }

        public override bool IsDone()
        {
            // Return if meeting downloading error.
            if (m_DownloadingError != null)
            {
                Debug.LogError(m_DownloadingError);
                return true;
            }

            return m_Request != null && m_Request.isDone;
        }

        /// <summary>
        /// Has no null check, unlike the other getters, so Update must have found the bundle first.
        /// </summary>
        public T[] GetAllAssets<T>() where T : Object
        {
            return m_bundle.LoadAllAssets<T>();
        }

        public AssetBundleRequest GetAllAssetsAsync<T>() where T : Object
        {
            if (m_bundle == null)
            {
                return null;
            }

            return m_bundle.LoadAllAssetsAsync<T>();
        }
    }
}
