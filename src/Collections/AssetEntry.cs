/*
 * One serialized name-reference pair; SerializeReference lets Unity store whichever
 * IAssetReference implementation is assigned, keeping its concrete type.
 */
using System;
using Mosaic.Assets.Runtime.Abstractions;
using UnityEngine;
using UnityEngine.Serialization;

namespace Mosaic.Assets.Runtime.Collections
{
    [Serializable]
    public class AssetEntry<T> where T : UnityEngine.Object
    {
        public string Name = "";
        [SerializeReference]
        public IAssetReference<T> Asset;
    }
}
