/*
 * Checks the string-key helpers and small containers of the shared data layer. Loca and hash keys
 * are built from a base ID plus a suffix made of the enum name in lower case with a leading
 * underscore. Components choose between a default and a custom ID by a flag. StructQueue,
 * GrowableStructArray, ZeroDefaultDictionary, Bitmask and the bit, search and collection extension
 * methods are each run through their edge cases.
 */
using System;
using System.Collections.Generic;
using Assets;
using Components;
using Service.ZoneState;
using Xunit;

public class KeysAndContainersTests
{
    [Fact]
    public void LocaKeysAreTheBaseIdPlusTheLowercasedSuffix()
    {
        // The suffix is an underscore plus the enum member name in lower case, so AmbientSound
        // gives _ambientsound.
        Assert.Equal("_ambientsound", GenerateHash.GetSuffixByType(GenerateHashType.AmbientSound));
        Assert.Equal("_character", new GenerateHash(GenerateHashType.Character).GetSuffix());
        Assert.Equal("_dialog", new GraphLoca(GraphLocaHashType.Dialog).GetSuffix());
        Assert.Equal("_nameplural", new GenerateLocaHash(GenerateLocaHashType.NamePlural).GetSuffix());
        // The loca hash is StringToID applied to the base ID plus the suffix, here job_farmer plus
        // _title.
        Assert.Equal(StringToID.ToID("job_farmer_title"), EZ2EnumPoolUIData.GenerateLocaHashByType("job_farmer", GenerateLocaHashType.title));
        // Enum identifiers join the type name and the member name with an underscore, both in
        // lower case.
        Assert.Equal("zonestate_raining", EZ2EnumPoolUIData.GenerateBaseStringIdentifierForEnum(typeof(ZoneState), ZoneState.Raining));
    }

    [Fact]
    public void CustomIdsWinOnlyWhenChosen()
    {
        var ambient = new AudioAmbientComponent { ambientSoundHash = 1, customClip = 2, animSoundHash = 3, customAnimClip = 4, useCustomAnimClip = true };
        var click = new AudioOnClickComponent { clickSoundHash = 5, customClip = 6, useCustomClip = true };
        var character = new CharacterComponent { characterId = 7, customCharacterId = 8 };

        // customClip is set but no flag chooses it, so the default hash 1 wins; the anim sound
        // uses its custom clip 4 because useCustomAnimClip is true.
        Assert.Equal(1, ambient.SoundHash);
        Assert.Equal(4, ambient.AnimSoundHash);
        Assert.Equal(6, click.SoundHash);
        // Without useCustomCharacterId the default ID is returned even though a custom one is set.
        Assert.Equal(7, character.CharacterId);
        character.useCustomCharacterId = true;
        Assert.Equal(8, character.CharacterId);
    }

    [Fact]
    public void StructQueueGrowsAndFlushesInOrder()
    {
        // The capacity is 2, so the third Enqueue has to grow the storage.
        var queue = new StructQueue<int>(2);
        queue.Enqueue(1);
        queue.Enqueue(2);
        queue.Enqueue(3);
        var flushed = new List<int>();

        // FlushQueue hands each item to the callback in the order it was enqueued and leaves the
        // queue empty.
        queue.FlushQueue(flushed.Add);

        Assert.Equal(new[] { 1, 2, 3 }, flushed);
        Assert.Equal(0, queue.Count);
        queue.Enqueue(4);
        queue.Clear();
        Assert.Equal(0, queue.Count);
    }

    /// <summary>
    /// Equality and the hash code use x alone, both as IEquatable and as IEqualityComparer.
    /// </summary>
    public struct Cell : IEquatable<Cell>, IEqualityComparer<Cell>
    {
        public int x;
        public bool Equals(Cell other) => x == other.x;
        public bool Equals(Cell a, Cell b) => a.x == b.x;
        public int GetHashCode(Cell cell) => cell.x;
    }

    [Fact]
    public void GrowableStructArrayRemovesFastOrInOrder()
    {
        // count is set by hand and the first five data entries are filled, so the array holds 0 to
        // 4.
        var array = new GrowableStructArray<Cell>(5) { count = 5 };
        for (int i = 0; i < 5; i++) array.data[i] = new Cell { x = i };

        // Fast removal moves the last element into the freed slot, so removing 1 from 0,1,2,3,4
        // gives 0,4,2,3.
        Assert.True(array.RemoveByEqual(new Cell { x = 1 }));
        Assert.Equal(new[] { 0, 4, 2, 3 }, Xs(array));
        // Ordered removal shifts the later elements down and keeps their order.
        Assert.True(array.RemoveOrderedByEqual(new Cell { x = 4 }));
        Assert.Equal(new[] { 0, 2, 3 }, Xs(array));
        Assert.Equal(1, array.GetIndex(ref array.data[1]));
        // Removing by reference works the same way: the last element, 3, takes the place of 0.
        Assert.True(array.RemoveFast(ref array.data[0]));
        Assert.Equal(new[] { 3, 2 }, Xs(array));
        Assert.True(array.RemoveOrdered(ref array.data[0]));
        Assert.Equal(new[] { 2 }, Xs(array));
        Assert.False(array.ContainsByEqual(new Cell { x = 3 }));
        Assert.False(array.RemoveByEqual(new Cell { x = 3 }));
        // When nothing matches, the remove and contains calls report false rather than throwing.
        Assert.False(array.RemoveFast(5));
    }

    private static int[] Xs(GrowableStructArray<Cell> array)
    {
        // Only the first count entries are read, because data may be longer than that.
        var xs = new int[array.count];
        for (int i = 0; i < xs.Length; i++) xs[i] = array.data[i].x;
        return xs;
    }

    [Fact]
    public void DictionaryAndBitHelpersFollowTheirRules()
    {
        var dictionary = new ZeroDefaultDictionary<string, int> { ["a"] = 3 };
        // A missing key reads as 0 and is not added by the read.
        Assert.Equal(0, dictionary["b"]);
        Assert.False(dictionary.ContainsKey("b"));
        Assert.Equal(3, dictionary["a"]);

        var mask = new Bitmask();
        mask.SetBits(1UL << 40 | 1UL);
        mask.UnsetBits(1UL);
        Assert.True(mask.HasBitsAll(1UL << 40));
        Assert.False(mask.HasBitsSome(1UL));
        mask.Clear();
        Assert.True(mask.HasBitsAll(0));

        ulong wide = 1UL << 40;
        // The uint mask is widened into the low 32 bits: setting 4 and then clearing uint.MaxValue
        // leaves bit 40 untouched.
        wide.SetBits(4u);
        wide.UnsetBits(uint.MaxValue);
        Assert.Equal(1UL << 40, wide);
        Assert.True(wide.HasBitsAll(0u));
        Assert.False(wide.HasBitsSome(4u));
        int flags = 0;
        // 6 with bit 2 cleared leaves 4, which shares a bit with 12.
        flags.SetBits(6);
        flags.UnsetBits(2);
        Assert.True(flags.HasBitsAll(4));
        Assert.True(flags.HasBitsSome(12));
    }

    [Fact]
    public void SearchHelpersScanTheirArrays()
    {
        var sorted = new[] { new Data.ResourceAmount(1, 5), new Data.ResourceAmount(3, 1) };
        Assert.True(sorted.IsSortedAscByResourceID());
        // Equal IDs count as unsorted, so the order must be strictly ascending.
        Assert.False(new[] { new Data.ResourceAmount(3, 1), new Data.ResourceAmount(3, 2) }.IsSortedAscByResourceID());
        // Only the IDs must match pairwise; amounts are ignored, and a shorter array fails.
        Assert.True(sorted.SameResourceTypesInSortedArray(new[] { new Data.ResourceAmount(1, 0), new Data.ResourceAmount(3, 9) }));
        Assert.False(sorted.SameResourceTypesInSortedArray(new[] { new Data.ResourceAmount(1, 0) }));
        Assert.True(sorted.ContainsOneResource(new[] { 9, 3 }));
        // An empty list of IDs matches nothing.
        Assert.False(sorted.ContainsOneResource(new int[0]));
        Assert.True(new object[] { "a", 2 }.Contains((object)2));
        Assert.True(new[] { 4, 5 }.Contains(5));
        Assert.True(64.IsPowerOfTwo());
        Assert.False(6u.IsPowerOfTwo());
        // 1.0005 is within the default tolerance of 1, but 1.001 is outside a tolerance of 0.0005.
        Assert.True(1.0005f.Approximately(1f));
        Assert.False(1.001f.Approximately(1f, 0.0005f));

        var list = new LinkedList<int>(new[] { 1, 2, 1, 3 });
        // Removes the last occurrence of 1, so the first 1 stays.
        Assert.True(list.RemoveLastElement(1));
        Assert.Equal(new[] { 1, 2, 3 }, list);
        var byType = new Dictionary<Type, object>();
        // Values are keyed by their runtime type, and the later int 2 replaces the earlier 1.
        byType.ConvertArrayToTypeDictionary(new object[] { 1, "a", 2 });
        Assert.Equal(2, byType[typeof(int)]);
    }
}
