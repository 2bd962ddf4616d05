// Stand-in for Unity's Addressables package: a catalog of objects by address or asset GUID, loaded on a
// later turn, each load held until its handle is released.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        // Filled by the example and the tests, as the Addressables build fills its catalog.
        public static readonly Dictionary<string, Object> Catalog = new Dictionary<string, Object>();

        internal static readonly HashSet<Task> Held = new HashSet<Task>();

        public static int LoadsHeld => Held.Count;

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var handle = new AsyncOperationHandle<TObject> { Task = Load<TObject>(key) };
            Held.Add(handle.Task);
            return handle;
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(AssetReference reference)
        {
            return LoadAssetAsync<TObject>(reference.RuntimeKey);
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle)
        {
            if (!Held.Remove(handle.Task))
                throw new InvalidOperationException("Attempting to release an invalid handle.");
        }

        private static async Task<TObject> Load<TObject>(object key)
        {
            await Task.Yield();
            var address = key as string;
            // A key that is missing, or that names an object of another type, gives a default
            // result in this stub; Addressables instead fails the operation.
            if (address != null && Catalog.TryGetValue(address, out var asset) && asset is TObject found)
                return found;
            return default;
        }
    }

    public class AssetReference
    {
        public AssetReference(string guid)
        {
            RuntimeKey = guid;
        }

        public object RuntimeKey { get; }

        public bool RuntimeKeyIsValid()
        {
            return !string.IsNullOrEmpty(RuntimeKey as string);
        }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<TObject>
    {
        public Task<TObject> Task { get; internal set; }

        public TObject Result => Task.IsCompleted ? Task.Result : default;

        public bool IsValid()
        {
            return Task != null && UnityEngine.AddressableAssets.Addressables.Held.Contains(Task);
        }
    }
}
