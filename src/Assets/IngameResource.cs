/*
 * Wraps a resource record as an asset, writing the id produced by SetID back into it. The category
 * id comes from the id before its last underscore, e.g. "ore_iron" gives "ore".
 * ResourcePackageAsset groups these assets.
 */
using Assets;
using UnityEngine;

namespace Assets {
    public class IngameResourceAsset : Asset {
        public Data.IngameResource resource;

        public IngameResourceAsset(string id, Data.IngameResource resource) {
            this.resource = resource;
            SetID(id);
            this.resource.resourceID = this.id;
            var categoryID = id.Remove(id.LastIndexOf("_"));
            this.resource.categoryID = StringToID.ToID(categoryID);
        }
    }

    public class ResourcePackageAsset : AssetPackage<IngameResourceAsset> { }
}
