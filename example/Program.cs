// Does Unity's part for the runtime package: the editor's Create menu and inspector, what a build puts under
// Resources folders and in the Addressables catalog, and a game that loads, looks up and releases assets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mosaic.Assets.Runtime.Abstractions;
using Mosaic.Assets.Runtime.Collections;
using Mosaic.Assets.Runtime.Collections.ScriptableObjects;
using Mosaic.Assets.Runtime.References;
using UnityEngine;
using UnityEngine.AddressableAssets;

// The Create menu: each collection asset kind that declares an entry, in menu order.
var kinds = typeof(AssetCollection<>).Assembly.GetTypes()
    .Select(type => (type, menu: type.GetCustomAttribute<CreateAssetMenuAttribute>()))
    .Where(kind => kind.menu != null)
    .OrderBy(kind => kind.menu.order);
foreach (var (type, menu) in kinds)
{
    var created = ScriptableObject.CreateInstance(type);
    created.name = menu.fileName;
    Console.WriteLine($"Create > {menu.menuName} (order {menu.order}): \"{created.name}\", a {type.Name}");
}

// The build: an object under a Resources folder and two in the Addressables catalog.
Resources.Objects["Sprites/Shield"] = new Sprite { name = "Shield" };
Addressables.Catalog["Sprites/Potion"] = new Sprite { name = "Potion" };
Addressables.Catalog["9b2e4f07"] = new Sprite { name = "Scroll" };

// The inspector: one entry of each reference kind and one with no name, which the lookup skips.
var sprites = ScriptableObject.CreateInstance<SpriteAssetCollection>();
sprites.Collection = new AssetCollection<Sprite>
{
    Entries = new List<AssetEntry<Sprite>>
    {
        Entry("sword", new DirectAssetReference<Sprite> { Reference = new Sprite { name = "Sword" } }),
        Entry("shield", new ResourceAssetReference<Sprite> { Path = "Sprites/Shield" }),
        Entry("potion", new AddressableAssetReference<Sprite> { Address = "Sprites/Potion" }),
        Entry("scroll", new AddressableAssetReference<Sprite> { Reference = new AssetReference("9b2e4f07") }),
        Entry("", new DirectAssetReference<Sprite> { Reference = new Sprite() }),
    },
};
sprites.OnValidate();

// The game: load every reference, find each by name, then release them all.
var collection = sprites.Collection;
foreach (var reference in collection.GetAllAssets())
{
    await reference.LoadAsync();
}
foreach (var name in collection.Assets.Keys)
{
    Console.WriteLine($"{name}: loaded {collection[name].Asset.name}");
}
Console.WriteLine($"TryGet(\"bow\"): {collection.TryGet("bow", out _)}");
foreach (var (name, reference) in collection.Assets)
{
    reference.Release();
    Console.WriteLine($"{name}: released, asset {(reference.Asset == null ? "cleared" : "kept")}");
}

static AssetEntry<Sprite> Entry(string name, IAssetReference<Sprite> asset)
{
    return new AssetEntry<Sprite> { Name = name, Asset = asset };
}
