/*
 * Turns a profession record into an asset and writes the asset's id back into the record after
 * SetID. The category id comes from the id string before its last underscore. It also binds
 * AssetPackage to trader and character assets.
 */
using Assets;
using UnityEngine;

namespace Assets {
    public class IngameProfessionAsset : Asset {
        public Data.IngameProfession profession;

        public IngameProfessionAsset(string id, Data.IngameProfession profession) {
            this.profession = profession;
            SetID(id);
            this.profession.professionID = this.id;
            var categoryID = id.Remove(id.LastIndexOf("_"));
            this.profession.categoryID = StringToID.ToID(categoryID);
        }
    }

    public class IngameTraderPackageAsset : AssetPackage<IngameTraderAsset> { }

    public class IngameCharacterPackageAsset : AssetPackage<IngameCharacterAsset> { }
}
