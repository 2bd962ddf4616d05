/*
 * Serializable list of named asset references, turned on first access into a name-keyed dictionary
 * that the indexer, TryGet, Contains and GetAllAssets all read through the Assets property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mosaic.Assets.Runtime.Abstractions;
using UnityEngine;

namespace Mosaic.Assets.Runtime.Collections
{
    [Serializable]
    public class AssetCollection<T> where T : UnityEngine.Object
    {
        public List<AssetEntry<T>> Entries;
        
        private Dictionary<string, IAssetReference<T>> _assets;
        
        /// <summary>
        /// Built lazily: the first read calls Validate, so lookups work even if nothing validated
        /// the collection beforehand.
        /// </summary>
        public Dictionary<string, IAssetReference<T>> Assets
        {
            get
            {
                if (_assets == null)
                {
                    Validate();
                }
                return _assets;
            }
            
        }
        
        public IAssetReference<T> this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                    throw new ArgumentException("Asset name cannot be null or empty.");
                // Unknown names throw KeyNotFoundException from the dictionary; use TryGet or
                // Contains to probe first.
                return Assets[name];
            }
            set
            {
                if (name == null)
                    throw new ArgumentNullException(nameof(name));
                Assets[name] = value;
            }
        }
        public bool TryGet(string name, out IAssetReference<T> asset)
        {
            if (name == null)
            {
                asset = null;
                return false;
            }
            return Assets.TryGetValue(name, out asset);
        }
        
        public bool Contains(string name)
        {
            return !string.IsNullOrEmpty(name) && Assets.ContainsKey(name);
        }

        /// <summary>
        /// Rebuilds the lookup from Entries, discarding anything added through the indexer setter;
        /// null entries, empty names and null references are skipped.
        /// </summary>
        public void Validate()
        {
            _assets = new Dictionary<string, IAssetReference<T>>();
            if (Entries == null)
                return;
            foreach (var entry in Entries)
            {
                if(entry == null || string.IsNullOrEmpty(entry.Name) || entry.Asset == null)
                    continue;
                // TryAdd keeps the first entry on duplicate names, so with two entries named
                // "Hero" the earlier one wins.
                _assets.TryAdd(entry.Name, entry.Asset);
            }   
        }
        
        public IAssetReference<T>[] GetAllAssets()
        {
            return Assets.Select(kv => kv.Value).ToArray();
        }
    }
}
