/*
 * Checks how direct, Resources and Addressables references load, expose and release their assets.
 * Each test fills the static registries of Resources and Addressables first, then loads. These
 * registries are shared between tests.
 */
using System.Threading.Tasks;
using Mosaic.Assets.Runtime.References;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

namespace Mosaic.Assets.Runtime.Tests
{
    public class ReferenceTests
    {
        [Fact]
        public async Task DirectReferenceExposesAndRestoresItsReference()
        {
            var sprite = new Sprite();
            var reference = new DirectAssetReference<Sprite> { Reference = sprite };

            // Release clears Asset, and loading again brings back the same object from Reference.
            await reference.LoadAsync();
            Assert.Same(sprite, reference.Asset);
            reference.Release();
            Assert.Null(reference.Asset);
            await reference.LoadAsync();
            Assert.Same(sprite, reference.Asset);
        }

        [Fact]
        public async Task ResourceReferenceLoadsByPathOfItsType()
        {
            var sprite = new Sprite();
            Resources.Objects["Tests/Shield"] = sprite;
            Resources.Objects["Tests/Hero"] = new GameObject();
            var shield = new ResourceAssetReference<Sprite> { Path = "Tests/Shield" };
            var hero = new ResourceAssetReference<Sprite> { Path = "Tests/Hero" };
            var missing = new ResourceAssetReference<Sprite> { Path = "Tests/Missing" };

            // Each load completes on a later turn, so Asset is checked only after all three tasks
            // are awaited.
            await Task.WhenAll(shield.LoadAsync(), hero.LoadAsync(), missing.LoadAsync());
            Assert.Same(sprite, shield.Asset);
            // A GameObject stored under the path does not load as a Sprite, so the result is null,
            // just as for a missing path.
            Assert.Null(hero.Asset);
            Assert.Null(missing.Asset);
            shield.Release();
            Assert.Null(shield.Asset);
        }

        [Fact]
        public async Task AddressableReferenceLoadsThroughReferenceOrAddressAndReleasesOnce()
        {
            var potion = new Sprite();
            var scroll = new Sprite();
            Addressables.Catalog["5f1c0a"] = potion;
            Addressables.Catalog["Items/Scroll"] = scroll;
            // Both Reference and Address are set, yet the potion is loaded, so a valid Reference
            // takes precedence over Address.
            var byReference = new AddressableAssetReference<Sprite>
            {
                Reference = new AssetReference("5f1c0a"), Address = "Items/Scroll",
            };
            var byAddress = new AddressableAssetReference<Sprite> { Address = "Items/Scroll" };
            // An AssetReference with an empty key is not valid, so this reference falls back to
            // Address and gets the scroll.
            var unsetReference = new AddressableAssetReference<Sprite>
            {
                Reference = new AssetReference(""), Address = "Items/Scroll",
            };
            var unknown = new AddressableAssetReference<Sprite> { Address = "Items/Missing" };
            // The held count is read at the start because the Addressables registry is static and
            // shared, so the checks below compare against this value, not zero.
            var held = Addressables.LoadsHeld;

            // Releasing before any load must not throw and must not change the held count.
            unknown.Release();
            await Task.WhenAll(byReference.LoadAsync(), byAddress.LoadAsync(), unknown.LoadAsync(),
                unsetReference.LoadAsync());
            Assert.Same(potion, byReference.Asset);
            Assert.Same(scroll, byAddress.Asset);
            Assert.Same(scroll, unsetReference.Asset);
            Assert.Null(unknown.Asset);
            // The four loads are each held, including the unknown address whose result is null.
            Assert.Equal(held + 4, Addressables.LoadsHeld);
            byReference.Release();
            // A second Release must neither throw nor drop another hold, so the count falls by
            // just one, to held + 3.
            byReference.Release();
            Assert.Null(byReference.Asset);
            Assert.Equal(held + 3, Addressables.LoadsHeld);
        }
    }
}
