/*
 * Reference that needs no loading: LoadAsync copies the serialized Reference into Asset and
 * completes at once, and Release clears only Asset, so loading can repeat.
 */
using System;
using System.Threading.Tasks;
using Mosaic.Assets.Runtime.Abstractions;
using UnityEngine;

namespace Mosaic.Assets.Runtime.References
{
    [Serializable]
    public class DirectAssetReference<T> : IAssetReference<T> where T : UnityEngine.Object
    {
        public T Reference;
        public T Asset { get; set; }
        public Task LoadAsync()
        {
            Asset = Reference;
            return Task.CompletedTask;
        }

        public void Release()
        {
            Asset = null;
        }
    }
}
