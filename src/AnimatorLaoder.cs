/*
 * Requests the asset named Player, as a RuntimeAnimatorController, from the given bundle.
 */
using Telsarex.AbLoader;
using UnityEngine;

public class AnimatorLaoder : AssetLoaderBase<RuntimeAnimatorController>
{
    public AnimatorLaoder(string abname)
        : base(abname, "Player")
    {
    }
}
