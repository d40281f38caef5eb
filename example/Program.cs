// Plays the host's part: merges a mod into the base settings, sets the startup ids, writes and reads
// an asset package and a mesh, and tags entities in an ECS world.
using System;
using System.IO;
using Assets;
using Data;
using Leopotam.EcsLite;
using Modsettings;
using UnityEngine;

// Exits with status 1 and the usage text unless exactly one argument is given and TryPrepare shows
// the folder can be written; the || means args[0] is only read when the count is right.
if (args.Length != 1 || !TryPrepare(args[0]))
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <folder that can be written>");
    return 1;
}
string folder = args[0];

// Mod settings: a mod sets only some sub-settings; the others stay null, so the base keeps them.
var baseSettings = new ModSettings();
baseSettings.roads.roadTypes = new[] { new Roads.RoadType { roadType = 1, lengthForCost = 10 } };
baseSettings.resources.resourceID.adult.resourceID = StringToID.ToID("res_adult");
baseSettings.resources.resourceID.child.resourceID = StringToID.ToID("res_child");
var mod = new ModSettings();
// Reflection sets every public field of the fresh ModSettings to null except string fields, so mod
// holds only the sub-settings assigned after this loop.
foreach (var field in typeof(ModSettings).GetFields())
{
    if (field.FieldType != typeof(string)) field.SetValue(mod, null);
}
// The mod gives road type 1 a length for cost of 25 against the base's 10, with overwriteCost set,
// so the value printed after ApplyFrom shows which one the merge kept.
mod.roads = new Roads { overwriteCost = true, roadTypes = new[] { new Roads.RoadType { roadType = 1, lengthForCost = 25 } } };
// A new ResourceSettings must already hold a resourceID object, because its corpse entry is
// assigned on the next line.
mod.resources = new ResourceSettings();
mod.resources.resourceID.corpse = new OverrideableResourceID { overwrite = true, resourceID = StringToID.ToID("res_corpse") };
mod.sectorProperties = new ModSectorProperties
{
    overrideMode = ModSectorProperties.OverrideMode.Add,
    sectorProperties = new[] { new SectorProperties { zonesWithoutScrap = 2, allowedSlotResources = new[] { StringToID.ToID("res_iron") } } },
};
// Everything printed and read below comes from baseSettings; mod is not used after this call.
baseSettings.ApplyFrom(mod);
Console.WriteLine($"road type 1 length for cost: {baseSettings.roads.roadTypes[1].lengthForCost}");
Console.WriteLine($"corpse resource id: {baseSettings.resources.resourceID.corpse.resourceID}");
var sector = baseSettings.sectorProperties.sectorProperties[0];
Console.WriteLine($"sectors: {baseSettings.sectorProperties.sectorProperties.Length}, zones without scrap: {sector.zonesWithoutScrap}, slot resources: {sector.allowedSlotResources.Length}");

// The startup ids that the game sets from the merged mappings.
var ids = baseSettings.resources.resourceID;
// The static ids are filled before IsSettler and IsCorpse run at the end of this block, since
// those read them; food and water take whatever mappings the settings hold, as neither the base
// nor the mod assigns them here.
ModIndexAccess.res_adult = ids.adult.resourceID;
ModIndexAccess.res_child = ids.child.resourceID;
ModIndexAccess.res_corpse = ids.corpse.resourceID;
ModIndexAccess.res_food = ids.food.resourceID;
ModIndexAccess.res_water = ids.water.resourceID;
Console.WriteLine($"adult is a settler: {ModIndexAccess.IsSettler(ids.adult.resourceID)}, corpse is a corpse: {ModIndexAccess.IsCorpse(ids.corpse.resourceID)}");

// Assets: a resource package and a mesh of one triangle, through their bytes on disk.
var package = new ResourcePackageAsset();
package.AddToPackage(new IngameResourceAsset("res_wood", new IngameResource { pricePerUnit = 1f }));
package.AddToPackage(new IngameResourceAsset("res_stone", new IngameResource { pricePerUnit = 2f }));
string packagePath = Path.Combine(folder, "resources.bytes");
// WriteAllBytes replaces any file left from an earlier run, and the ids and categories printed
// next come from the package read back from disk, not from the one built above.
File.WriteAllBytes(packagePath, ResourcePackageAsset.ToBytes(package));
var readPackage = ResourcePackageAsset.FromBytes(File.ReadAllBytes(packagePath));
foreach (var resource in readPackage.content)
{
    Console.WriteLine($"resource {resource.stringID}: id {resource.id}, category {resource.resource.categoryID}");
}

// A single normal shared by all three vertices, pointing along +z, which is the face normal of a
// triangle lying in the z = 0 plane.
var normal = new Vector3(0, 0, 1);
// One LOD with three indices and three entries in every per-vertex array; the bounds, centre (0.5,
// 0.5, 0) and size (1, 1, 0), span x and y from 0 to 1 and so enclose the corners (0,0,0), (1,0,0)
// and (0,1,0).
var triangle = new MeshAsset.RawMeshDataOpaque(
    new[] { 0, 1, 2 },
    new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) },
    new Bounds(new Vector3(0.5f, 0.5f, 0), new Vector3(1, 1, 0)),
    new[] { normal, normal, normal },
    new[] { new Vector4(1, 0, 0, 1), new Vector4(1, 0, 0, 1), new Vector4(1, 0, 0, 1) },
    null,
    new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1) },
    new[] { 1f, 1f, 1f },
    new[] { 0, 0, 0 },
    new[] { new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255) });
var mesh = MeshAsset.FromUnity("mesh_triangle", new[] { triangle }, null, null, null, null, null);
string meshPath = Path.Combine(folder, "mesh_triangle.bytes");
File.WriteAllBytes(meshPath, MeshAsset.ToBytes(mesh));
// Packing starts from the bytes read back from disk, so the printed id and counts show what
// survived the round trip.
var packed = MeshAsset.FromBytes(File.ReadAllBytes(meshPath)).ToGPUCompressed();
Console.WriteLine($"mesh {packed.id}: {packed.opaque.Length} opaque LOD, {packed.opaque[0].normalAndTangent.Length} packed vertices");

// ECS: a building and a settler, tagged with their types.
var world = new EcsWorld();
int building = world.NewEntity();
world.AddTag(building, EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID("building_house"));
int settler = world.NewEntity();
world.AddTag(settler, EcsEntityType.SETTLER);
Console.WriteLine($"building: IsBuilding {world.IsBuilding(building)}, IsSettler {world.IsSettler(building)}");
Console.WriteLine($"settler: IsBuilding {world.IsBuilding(settler)}, IsSettler {world.IsSettler(settler)}");
return 0;

// Creates the folder, which does nothing if it already exists, then writes and deletes an empty
// probe file to show that files can be made there; the four caught exception types give false, and
// any other exception propagates to the caller.
static bool TryPrepare(string folder)
{
    try
    {
        Directory.CreateDirectory(folder);
        string probe = Path.Combine(folder, ".write-check");
        File.WriteAllText(probe, "");
        File.Delete(probe);
        return true;
    }
    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
    {
        return false;
    }
}
