/*
 * Requests one named Sprite from a bundle as soon as it is constructed.
 */
using Telsarex.AbLoader;
using UnityEngine;

public class SpriteLoader : AssetLoaderBase<Sprite>
{
    public SpriteLoader(string abname, string spriteName)
        : base(abname, spriteName)
    {
    }
}
