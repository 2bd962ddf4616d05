/*
 * Loads an asset from a Resources folder path asynchronously; Release only clears the field.
 */
using System;
using System.Threading.Tasks;
using Mosaic.Assets.Runtime.Abstractions;
using UnityEngine;

namespace Mosaic.Assets.Runtime.References
{
    [Serializable]
    public class ResourceAssetReference<T> : IAssetReference<T> where T : UnityEngine.Object
    {
        public string Path;
        public T Asset { get; set; }
        public async Task LoadAsync()
        {
            var resourceRequest = Resources.LoadAsync<T>(Path);
            await resourceRequest;
            // When nothing of type T exists at Path, the request's asset is null and so is Asset.
            Asset = (T)resourceRequest.asset;
        }

        public void Release()
        {
            Asset = null;
        }
    }
}
