/*
 * The constructor starts an asynchronous request through AssetBundleManager and keeps the
 * operation in Req. GetAsset returns null while Req is null and otherwise hands off to the
 * operation.
 */
using AssetBundles;
using JetBrains.Annotations;
using UnityEngine;

namespace Telsarex.AbLoader
{
    public class AssetLoaderBase<T>
        where T : UnityEngine.Object
    {
        public AssetLoaderBase(string abname, string assetname, string drm = "")
        {
            Req = AssetBundleManager.LoadAssetAsync(abname, assetname, typeof(T), drm);
        }

        [CanBeNull]
        public AssetBundleLoadAssetOperation Req { get; private set; }

        [CanBeNull]
        public T GetAsset()
        {
            return Req == null ? null : Req.GetAsset<T>();
        }
    }
}
