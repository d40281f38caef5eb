/*
 * Round-trips each texture-based asset type through ToBytes, FromBytes and ToUnity, and checks
 * that pixels, size, format and settings come back intact. The Texture helper gives each texture
 * distinct pixels through its seed, so a texture landing in the wrong slot fails
 * AssertSameTexture. ZoneAsset also carries metadata, and SpriteAsset a rect and pivot, which are
 * checked after the round trip.
 */
using System;
using Assets;
using UnityEngine;
using Xunit;

public class TextureAssetTests
{
    private static Texture2D Texture(string name, byte seed, bool mipChain = false)
    {
        var texture = new Texture2D(2, 2, TextureFormat.RGBA32, mipChain, false) { name = name };
        // 2 × 2 RGBA32 pixels take 2 × 2 × 4 = 16 bytes. Each byte is seed + i, so textures made
        // with different seeds differ.
        var pixels = new byte[16];
        for (int i = 0; i < pixels.Length; i++) pixels[i] = (byte)(seed + i);
        texture.LoadRawTextureData(pixels);
        return texture;
    }

    private static void AssertSameTexture(Texture2D expected, Texture2D actual)
    {
        Assert.Equal(expected.GetRawTextureData(), actual.GetRawTextureData());
        Assert.Equal(expected.width, actual.width);
        Assert.Equal(expected.height, actual.height);
        Assert.Equal(expected.format, actual.format);
    }

    [Fact]
    public void TextureComesBackWithItsPixelsAndSettings()
    {
        var source = Texture("src", 10, mipChain: true);
        // The name "42" becomes id 42 and the texture name. The final true is expected to produce
        // a linear texture.
        var asset = TextureAsset.FromBytes(TextureAsset.ToBytes(TextureAsset.FromUnity("42", source, true)));

        var texture = asset.ToUnity();

        Assert.Equal(42, asset.id);
        Assert.Equal("42", texture.name);
        AssertSameTexture(source, texture);
        Assert.True(texture.mipmapCount > 1);
        Assert.True(texture.isLinear);
        // A name that is not a number, such as "grass", gives id 0.
        Assert.Equal(0, TextureAsset.FromUnity("grass", source, false).id);
    }

    [Fact]
    public void EachTextureSetKeepsItsTextures()
    {
        // The seeds 1, 50 and 100 are far enough apart that no two textures share bytes in the
        // same position.
        Texture2D a = Texture("a", 1), b = Texture("b", 50), c = Texture("c", 100);

        var generic = GenericTextureAsset.FromBytes(GenericTextureAsset.ToBytes(new GenericTextureAsset("7", a, false, b, true, c, true))).ToUnity();
        AssertSameTexture(a, generic.tex0);
        AssertSameTexture(b, generic.tex1);
        AssertSameTexture(c, generic.tex2);
        AssertSameTexture(a, GenericAlphaTextureAsset.FromBytes(GenericAlphaTextureAsset.ToBytes(new GenericAlphaTextureAsset("7", a, true))).ToUnity().tex0);
        var effect = EffectTextureAsset.FromBytes(EffectTextureAsset.ToBytes(new EffectTextureAsset("8", b)));
        // An effect texture comes back linear even though its constructor receives no flag.
        Assert.True(effect.tex0.isLinear);
        AssertSameTexture(b, effect.ToUnity().tex0);
        var leaves = LeavesTextureAsset.FromBytes(LeavesTextureAsset.ToBytes(new LeavesTextureAsset("9", a, false, c, true))).ToUnity();
        AssertSameTexture(c, leaves.tex1);
        var vegetation = OpaqueVegetationTextureAsset.FromBytes(OpaqueVegetationTextureAsset.ToBytes(new OpaqueVegetationTextureAsset("10", b, false, a, true))).ToUnity();
        AssertSameTexture(a, vegetation.tex1);
        var terrain = TerrainTextureAsset.FromBytes(TerrainTextureAsset.ToBytes(new TerrainTextureAsset("11", c, false, b, true)));
        // A texture inside a terrain set carries the set's id, 11.
        Assert.Equal(11, terrain.tex1.id);
        AssertSameTexture(c, terrain.ToUnity().tex0);
    }

    [Fact]
    public void ZoneKeepsItsMapsAndMetaData()
    {
        var metaData = new ZoneAsset.MetaData
        {
            zoneSize = Data.ZoneSize.Large,
            waterAmount = 0.25f,
            zoneOutline = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1) },
            waterOutlines = new[] { new[] { new Vector2(0.1f, 0.1f) } },
            resourceSlots = new[] { new ZoneAsset.MetaData.ResourceSlot { position = new Vector2(3, 4), slotType = ZoneAsset.MetaData.ResourceSlot.ResourceSlotType.Lake } },
            ruinSets = new[] { new ZoneAsset.MetaData.RuinSet { size = SharedData.Data.RuinSets.IngameRuinSet.RuinSetSize.Large } },
        };
        Texture2D height = Texture("h", 1), data0 = Texture("d0", 2), data1 = Texture("d1", 3), data2 = Texture("d2", 4);

        var zone = ZoneAsset.FromBytes(ZoneAsset.ToBytes(new ZoneAsset("zone_1", metaData, height, data0, data1, data2))).ToUnity();

        AssertSameTexture(height, zone.height);
        AssertSameTexture(data2, zone.data2);
        Assert.Equal(Data.ZoneSize.Large, zone.metaData.zoneSize);
        Assert.Equal(0.25f, zone.metaData.waterAmount);
        Assert.Equal(new Vector2(1, 0), zone.metaData.zoneOutline[1]);
        Assert.Equal(new Vector2(0.1f, 0.1f), zone.metaData.waterOutlines[0][0]);
        Assert.Equal(ZoneAsset.MetaData.ResourceSlot.ResourceSlotType.Lake, zone.metaData.resourceSlots[0].slotType);
        Assert.Equal(SharedData.Data.RuinSets.IngameRuinSet.RuinSetSize.Large, zone.metaData.ruinSets[0].size);
        // Dispose is expected to release the pixel data, leaving the raw data of the height
        // texture empty.
        zone.Dispose();
        Assert.Empty(zone.height.GetRawTextureData());
    }

    [Fact]
    public void SpriteComesBackWithItsRectAndPivot()
    {
        var texture = Texture("icons", 5);
        var sprite = Sprite.Create(texture, new Rect(0, 0, 2, 1), new Vector2(0.5f, 1f));

        // The sprite keeps its rect, its pivot and its texture's name. The sprite's own name comes
        // from the id passed to FromUnity.
        var read = SpriteAsset.FromBytes(SpriteAsset.ToBytes(SpriteAsset.FromUnity("icon_food", sprite))).ToUnity();

        Assert.Equal("icon_food", read.name);
        Assert.Equal(new Rect(0, 0, 2, 1), read.rect);
        Assert.Equal(sprite.pivot, read.pivot);
        Assert.Equal("icons", read.texture.name);
        AssertSameTexture(texture, read.texture);
    }
}
