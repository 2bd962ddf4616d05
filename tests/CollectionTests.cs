/*
 * Checks name lookup in AssetCollection through GameObject collections set up the way the editor
 * sets them up: CreateInstance, assign the entries, then OnValidate. The Asset helper does that
 * setup. The tests then cover the getter, TryGet and Contains, the setter and how Validate
 * discards what it wrote, a lookup built straight from raw entries, and the Create menu attribute
 * of each collection kind.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Mosaic.Assets.Runtime.Abstractions;
using Mosaic.Assets.Runtime.Collections;
using Mosaic.Assets.Runtime.Collections.ScriptableObjects;
using Mosaic.Assets.Runtime.References;
using UnityEngine;
using Xunit;

namespace Mosaic.Assets.Runtime.Tests
{
    public class CollectionTests
    {
        /// <summary>
        /// Each call gives a new, empty DirectAssetReference, so the tests can tell references
        /// apart only by identity, with Assert.Same.
        /// </summary>
        private static IAssetReference<GameObject> NewReference()
        {
            return new DirectAssetReference<GameObject>();
        }

        private static AssetEntry<GameObject> Entry(string name, IAssetReference<GameObject> asset)
        {
            return new AssetEntry<GameObject> { Name = name, Asset = asset };
        }

        // Made as the editor makes it, its entries filled as the inspector fills them.
        private static GameObjectAssetCollection Asset(params AssetEntry<GameObject>[] entries)
        {
            var asset = ScriptableObject.CreateInstance<GameObjectAssetCollection>();
            var list = new List<AssetEntry<GameObject>>(entries);
            asset.Collection = new AssetCollection<GameObject> { Entries = list };
            // OnValidate runs after Collection is assigned, so the lookup holds these entries;
            // OnValidateRebuildsAfterEntriesChange shows that entries added later stay unseen
            // until it runs again.
            asset.OnValidate();
            return asset;
        }

        [Fact]
        public void FindsByNameAndRejectsBadNames()
        {
            var hero = NewReference();
            var collection = Asset(Entry("hero", hero)).Collection;

            Assert.Same(hero, collection["hero"]);
            Assert.True(collection.TryGet("hero", out var found) && found == hero);
            Assert.True(collection.Contains("hero"));
            // The getter throws ArgumentException for a null or empty name and
            // KeyNotFoundException for a valid name that is not there, while TryGet and Contains
            // return false for all three.
            Assert.Throws<ArgumentException>(() => collection[null]);
            Assert.Throws<ArgumentException>(() => collection[""]);
            Assert.Throws<KeyNotFoundException>(() => collection["villain"]);
            Assert.False(collection.TryGet(null, out _) || collection.TryGet("villain", out _));
            Assert.False(collection.Contains(null) || collection.Contains("") || collection.Contains("villain"));
        }

        [Fact]
        public void SetterAddsAndReplacesUntilValidate()
        {
            var hero = NewReference();
            var added = NewReference();
            var collection = Asset(Entry("hero", hero)).Collection;

            // The setter replaces an existing name and also adds the empty name, which entries
            // with no name never put in the lookup; only a null name throws.
            collection["hero"] = added;
            collection[""] = added;
            Assert.Same(added, collection["hero"]);
            Assert.True(collection.TryGet("", out var empty) && empty == added);
            Assert.Throws<ArgumentNullException>(() => collection[null] = added);

            // Validate rebuilds from Entries, so "hero" points back to its entry's reference and
            // the "" key written by the setter is gone.
            collection.Validate();
            Assert.Same(hero, collection["hero"]);
            Assert.False(collection.TryGet("", out _));
        }

        [Fact]
        public void BuildsLookupFromEntriesOnFirstUse()
        {
            var first = NewReference();
            var entries = new List<AssetEntry<GameObject>>
            {
                null, Entry("", NewReference()), Entry("none", null), Entry("twice", first), Entry("twice", NewReference()),
            };

            // There is no OnValidate or Validate here, so the lookup is built from Entries the
            // first time it is used.
            var collection = new AssetCollection<GameObject> { Entries = entries };
            // Of the five entries, the null entry, the empty name and the null asset are skipped,
            // and of the two "twice" entries only the first is kept, leaving just first.
            Assert.Equal(new[] { first }, collection.GetAllAssets());
        }

        [Fact]
        public void OnValidateRebuildsAfterEntriesChange()
        {
            var asset = Asset();
            var hero = NewReference();

            asset.Collection.Entries.Add(Entry("hero", hero));
            // An entry added to the list after OnValidate is not in the lookup until the
            // collection is validated again.
            Assert.False(asset.Collection.Contains("hero"));
            asset.OnValidate();
            Assert.Same(hero, asset.Collection["hero"]);
        }

        [Theory]
        [InlineData(typeof(GameObjectAssetCollection), typeof(GameObject), "Game Object", 0)]
        [InlineData(typeof(ScriptableObjectAssetCollection), typeof(ScriptableObject), "Scriptable Object", 1)]
        [InlineData(typeof(SpriteAssetCollection), typeof(Sprite), "Sprite", 2)]
        public void CreateMenuMakesACollectionOfItsAssetType(Type kind, Type assetType, string title, int order)
        {
            var menu = kind.GetCustomAttribute<CreateAssetMenuAttribute>();

            Assert.Equal($"Mosaic/Assets/{title} Asset Collection", menu.menuName);
            Assert.Equal($"New {title} Asset Collection", menu.fileName);
            Assert.Equal(order, menu.order);
            var collectionType = typeof(AssetCollectionScriptableObject<>).MakeGenericType(assetType);
            // The created instance must be an AssetCollectionScriptableObject of the row's asset
            // type, for example GameObject for GameObjectAssetCollection.
            Assert.IsAssignableFrom(collectionType, ScriptableObject.CreateInstance(kind));
        }
    }
}
