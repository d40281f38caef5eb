/*
 * Round-trips asset packages and single assets through their ToBytes and FromBytes pairs. Each
 * asset is built from a prefix_name string id, and the tests check the ids it derives and copies
 * into the record it wraps. Across the cases, the category id is expected to be ToID of the string
 * up to the last underscore, and the record's own id field is expected to repeat the asset's id.
 */
using System.Collections.Generic;
using Assets;
using Data;
using Renderer;
using UnityEngine;
using Xunit;

public class AssetTests
{
    [Fact]
    public void ResourcePackageKeepsItsIdsThroughItsBytes()
    {
        var package = new ResourcePackageAsset();
        package.AddToPackage(new IngameResourceAsset("ore_Iron", new IngameResource { pricePerUnit = 2f }));
        package.AddToPackage(new IngameResourceAsset("food_bread_white", new IngameResource { isItem = true }));

        // ToBytes is static for resource packages, technology, presets and effects, but the trader
        // package and the ruin set below call an instance ToBytes.
        var read = ResourcePackageAsset.FromBytes(ResourcePackageAsset.ToBytes(package));

        Assert.Equal(2, read.content.Count);
        Assert.IsType<IngameResourceAsset>(read.content[0]);
        Assert.Equal("ore_Iron", read.content[0].stringID);
        // The asset id is expected to equal ToID of the whole string id in upper case, while the
        // category ids are built from lower-case prefixes.
        Assert.Equal(StringToID.ToID("ORE_IRON"), read.content[0].id);
        Assert.Equal(read.content[0].id, read.content[0].resource.resourceID);
        Assert.Equal(StringToID.ToID("ore"), read.content[0].resource.categoryID);
        Assert.Equal(2f, read.content[0].resource.pricePerUnit);
        // "food_bread_white" has two underscores, and its category is expected to be "food_bread",
        // so only the part after the last underscore is dropped.
        Assert.Equal(StringToID.ToID("food_bread"), read.content[1].resource.categoryID);
        Assert.True(read.content[1].resource.isItem);
    }

    [Fact]
    public void TypedAssetsGiveTheirRecordsTheParsedIds()
    {
        var trader = new IngameTraderAsset("trader_north_1", new IngameTrader { maxTrust = 5f });
        var character = new IngameCharacterAsset("character_anna", new IngameCharacter { gender = Gender.Female });
        var profession = new IngameProfessionAsset("job_farmer", new IngameProfession());
        var technology = new TechnologyAsset("tech_wells", new Data.Technology.TechnologyBase { techpointCost = 3 });
        var ruinSet = new IngameRuinSetAsset("ruin_small", new SharedData.Data.RuinSets.IngameRuinSet { radius = 4f });
        // An empty chain list is enough here, because only the id is checked.
        var events = new IngameEventContainerAsset("events_start", new List<Graph.EventGraph.EventChainContainer>());

        Assert.Equal(trader.id, trader.trader.traderID);
        Assert.Equal(StringToID.ToID("trader_north"), trader.trader.categoryID);
        Assert.Equal(character.id, character.character.characterId);
        Assert.Equal(profession.id, profession.profession.professionID);
        Assert.Equal(StringToID.ToID("job"), profession.profession.categoryID);
        Assert.Equal(technology.id, technology.technology.technologyID);
        Assert.Equal(ruinSet.id, ruinSet.ruinSet.id);
        Assert.Equal(events.id, events.ingameEventContainer.id);
        // A string id with no underscore has no category part and is expected to throw
        // ArgumentOutOfRangeException. The record passed is just its default value.
        Assert.Throws<System.ArgumentOutOfRangeException>(() => new IngameResourceAsset("nounderscore", default));
    }

    [Fact]
    public void EachAssetClassReadsBackWhatItsBytesHold()
    {
        var traders = new IngameTraderPackageAsset();
        traders.AddToPackage(new IngameTraderAsset("trader_a", new IngameTrader { tradeResources = new[] { 1, 2 } }));
        // The read-back trader keeps its traderID and the tradeResources array element for
        // element.
        var readTraders = IngameTraderPackageAsset.FromBytes(traders.ToBytes());
        Assert.Equal(traders.content[0].trader.traderID, readTraders.content[0].trader.traderID);
        Assert.Equal(new[] { 1, 2 }, readTraders.content[0].trader.tradeResources);

        var technology = TechnologyAsset.FromBytes(TechnologyAsset.ToBytes(new TechnologyAsset("tech_a", new Data.Technology.TechnologyBase { techpointCost = 7 })));
        Assert.Equal(7, technology.technology.techpointCost);
        Assert.Equal(technology.id, technology.technology.technologyID);

        var preset = new SessionOptionsPresetAsset("preset_hard", new SessionOptionsPreset { presetNameLocaKey = 11 });
        var readPreset = SessionOptionsPresetAsset.FromBytes(SessionOptionsPresetAsset.ToBytes(preset));
        Assert.Equal(preset.id, readPreset.id);
        Assert.Equal(11, readPreset.sessionOptionPreset.presetNameLocaKey);

        var ruin = IngameRuinSetAsset.FromBytes(new IngameRuinSetAsset("ruin_a", new SharedData.Data.RuinSets.IngameRuinSet { radius = 3f, components = new object[] { 4 } }).ToBytes());
        Assert.Equal(3f, ruin.ruinSet.radius);
        // Assert.Equal compares the element as object, so it must come back as a boxed int. A
        // boxed value of any other numeric type would not be equal to 4.
        Assert.Equal(4, ruin.ruinSet.components[0]);

        // EffectAsset takes the shader data and the textures as two arguments, and after reading
        // they are found together under data.
        var effect = new EffectAsset("effect_smoke", new MeshParticleEffect.ShaderData { values = new[] { new Vector4(1, 2, 3, 4) } }, new MeshParticleEffect.Textures { textureIDs = new[] { 9 } });
        var readEffect = EffectAsset.FromBytes(EffectAsset.ToBytes(effect));
        Assert.Equal(effect.id, readEffect.id);
        // Vector4 equality here goes through the stub's exact Equals, so the four floats must
        // survive the bytes unchanged.
        Assert.Equal(new Vector4(1, 2, 3, 4), readEffect.data.shaderData.values[0]);
        Assert.Equal(new[] { 9 }, readEffect.data.textures.textureIDs);
    }
}
