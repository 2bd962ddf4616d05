/*
 * Base asset wrapping an AssetCollection; Unity calls OnValidate when inspector values change,
 * rebuilding the collection's name lookup.
 */
using UnityEngine;

namespace Mosaic.Assets.Runtime.Collections.ScriptableObjects
{
    public abstract class AssetCollectionScriptableObject<T> : ScriptableObject where T : UnityEngine.Object
    {
        public AssetCollection<T> Collection;
    
        public void OnValidate()
        {
            Collection.Validate();
        }
    }
}
