// Stand-in for Unity's AssetBundle and AssetBundleRequest. A bundle file here is a text file that
// names one asset a line; loading an asset gives an object of the asked type with that name.
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string[] assetNames;

        /// <summary>Null when the file cannot be read, as in Unity.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return new AssetBundle { name = Path.GetFileName(path), assetNames = File.ReadAllLines(path) };
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)Load(name, typeof(T));
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            return LoadAssetAsync(name, typeof(T));
        }

        public AssetBundleRequest LoadAssetAsync(string name, System.Type type)
        {
            return new AssetBundleRequest { allAssets = new[] { Load(name, type) } };
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return assetNames.Select(n => (T)Load(n, typeof(T))).ToArray();
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            return LoadAllAssetsAsync<Object>();
        }

        public AssetBundleRequest LoadAllAssetsAsync<T>()
        {
            return new AssetBundleRequest { allAssets = assetNames.Select(n => Load(n, typeof(T))).ToArray() };
        }

        Object Load(string name, System.Type type)
        {
            if (!assetNames.Contains(name)) return null;
            Object asset = (Object)System.Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
    }

    /// <summary>Done at once: the stand-in's bundles are read whole when loaded.</summary>
    public class AssetBundleRequest
    {
        public Object[] allAssets { get; internal set; }

        public bool isDone
        {
            get { return true; }
        }

        public Object asset
        {
            get { return allAssets.FirstOrDefault(); }
        }
    }
}
