/*
 * Loads an asset through the Addressables system, by AssetReference when it has a valid runtime
 * key or else by string address, and releases the handle afterward.
 */
using System;
using System.Threading.Tasks;
using Mosaic.Assets.Runtime.Abstractions;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Mosaic.Assets.Runtime.References
{
    [Serializable]
    public class AddressableAssetReference<T> : IAssetReference<T> where T : UnityEngine.Object
    {
        public AssetReference Reference;
        public string Address;
        public T Asset { get; set;}
        
        private AsyncOperationHandle<T> handle;
        
        public async Task LoadAsync()
        {
            // Frees any earlier handle first, so reloading does not keep a previous load alive.
            Release();
            if (Reference == null || !Reference.RuntimeKeyIsValid())
            {
                handle = Addressables.LoadAssetAsync<T>(Address);
            }
            else
            {
                handle = Addressables.LoadAssetAsync<T>(Reference);
            }
            await handle.Task;
            Asset = handle.Result;
        }

        public void Release()
        {
            // A default handle is invalid, so releasing before any load, or a second time, does
            // nothing.
            if (!handle.IsValid())
            {
                return;
            }
            Asset = null;
            Addressables.Release(handle);
            handle = default;
        }
    }
}
