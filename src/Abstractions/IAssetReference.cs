/*
 * Contract for assets loaded asynchronously and released later; the typed variant exposes the
 * loaded object through Asset.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace Mosaic.Assets.Runtime.Abstractions
{
    public interface IAssetReference
    {
        public Task LoadAsync();
        public void Release();
    }

    public interface IAssetReference<T> : IAssetReference where T : UnityEngine.Object
    {
        public T Asset { get; set; }
    }
}
