// Stand-in for Unity's Addressables package: a catalog of objects by address or asset GUID, loaded on a
// later turn, each load held by its handle until it is released.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        /// <summary>
        /// What the Addressables build put in its catalog; the example and the tests fill it.
        /// </summary>
        public static readonly Dictionary<string, Object> Catalog = new Dictionary<string, Object>();

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            return new AsyncOperationHandle<TObject>(Load<TObject>(key));
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(AssetReference reference)
        {
            return LoadAssetAsync<TObject>(reference.RuntimeKey);
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle)
        {
            handle.Release();
        }

        private static async Task<TObject> Load<TObject>(object key)
        {
            await Task.Yield();
            return key is string address && Catalog.TryGetValue(address, out var asset) && asset is TObject found
                ? found
                : default;
        }
    }

    public class AssetReference
    {
        public AssetReference(string guid)
        {
            RuntimeKey = guid;
        }

        public object RuntimeKey { get; }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<TObject>
    {
        private readonly Operation _operation;

        internal AsyncOperationHandle(Task<TObject> load)
        {
            _operation = new Operation { Load = load };
        }

        public Task<TObject> Task => _operation.Load;

        public TObject Result => _operation.Load.IsCompleted ? _operation.Load.Result : default;

        public bool IsValid()
        {
            return _operation != null && !_operation.Released;
        }

        internal void Release()
        {
            if (!IsValid())
                throw new InvalidOperationException("Attempting to release an invalid handle.");
            _operation.Released = true;
        }

        private class Operation
        {
            public Task<TObject> Load;
            public bool Released;
        }
    }
}
