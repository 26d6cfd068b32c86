/*
 * Loads a manifest asset through the base operation and, once its request is done, stores it in
 * AssetBundleManager.AssetBundleManifestObject.
 */
using UnityEngine;

namespace AssetBundles
{
    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
    {
        public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type)
            : base(bundleName, assetName, type)
        {
        }

        /// <summary>
        /// Returns true while the request is pending and false after the manifest has been stored.
        /// </summary>
        public override bool Update()
        {
            base.Update();

            if (m_Request != null && m_Request.isDone)
            {
                AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
                return false;
            }

            return true;
        }
    }
}
