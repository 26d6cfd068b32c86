/*
 * Lets bundle load operations be yielded in coroutines: MoveNext stays true until IsDone, so a
 * yielding coroutine waits, and Current is always null. Update is left to subclasses to drive the
 * loading.
 */
using System.Collections;
using JetBrains.Annotations;

namespace AssetBundles
{
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public abstract bool Update();

        public abstract bool IsDone();

        #region Enumerator implementation

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !IsDone();
        }

        public void Reset()
        {
        }

        #endregion
    }

    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }
}
