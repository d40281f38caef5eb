/*
 * Wraps game data records as identified assets. Each constructor stores its record, calls SetID,
 * then writes the resulting numeric id back into the record; traders also derive a category id
 * from the id string. Technology and session-preset assets round-trip through OdinSerializer's
 * binary format with paired ToBytes and FromBytes. The package class binds AssetPackage to
 * profession assets.
 */
namespace Assets {
    public class IngameProfessionPackageAsset : AssetPackage<IngameProfessionAsset> { }

    public class IngameTraderAsset : Asset {
        public Data.IngameTrader trader;
        /// <summary>
        /// Order matters: this.id is read only after SetID has run, so the trader record receives
        /// the id that SetID produced.
        /// </summary>
        public IngameTraderAsset(string id, Data.IngameTrader trader) {
            this.trader = trader;
            SetID(id);
            this.trader.traderID = this.id;
            // The category is the id up to its last underscore, e.g. "food_bread_1" gives
            // "food_bread". An id without '_' makes LastIndexOf return -1, and Remove then throws
            // ArgumentOutOfRangeException.
            var categoryID = id.Remove(id.LastIndexOf("_"));
            this.trader.categoryID = StringToID.ToID(categoryID);
        }
    }

    public class IngameCharacterAsset : Asset {
        public Data.IngameCharacter character;

        public IngameCharacterAsset(string id, Data.IngameCharacter character) {
            this.character = character;
            SetID(id);
            this.character.characterId = this.id;
        }
    }

    public class TechnologyAsset : Asset {
        public Data.Technology.TechnologyBase technology;

        public TechnologyAsset(string id, Data.Technology.TechnologyBase technology) {
            this.technology = technology;
            SetID(id);
            // The write goes through the parameter, which is the same object just stored in the
            // field, so the asset's technology sees the id.
            technology.technologyID = this.id;
        }
        
        public static byte[] ToBytes(TechnologyAsset asset) {
            return OdinSerializer.SerializationUtility.SerializeValue(asset, OdinSerializer.DataFormat.Binary);
        }
        /// <summary>
        /// Only bytes written by ToBytes for this type decode here, since both sides use the Binary
        /// format and TechnologyAsset as the type.
        /// </summary>
        public static TechnologyAsset FromBytes(byte[] bytes) {
            var readTechAsset = OdinSerializer.SerializationUtility.DeserializeValue<TechnologyAsset>(bytes, OdinSerializer.DataFormat.Binary);
            return readTechAsset;
        }
    }
    
    public class SessionOptionsPresetAsset : Asset {
        public Data.SessionOptionsPreset sessionOptionPreset;
        
        /// <summary>
        /// The id goes to the base constructor, and nothing is copied into the preset record,
        /// unlike the other assets here.
        /// </summary>
        public SessionOptionsPresetAsset(string id, Data.SessionOptionsPreset preset) : base(id) {
            this.sessionOptionPreset = preset;
        }
        
        public static byte[] ToBytes(SessionOptionsPresetAsset asset) {
            return OdinSerializer.SerializationUtility.SerializeValue(asset, OdinSerializer.DataFormat.Binary);
        }
        public static SessionOptionsPresetAsset FromBytes(byte[] bytes) {
            var readSessionOptions = OdinSerializer.SerializationUtility.DeserializeValue<SessionOptionsPresetAsset>(bytes, OdinSerializer.DataFormat.Binary);
            return readSessionOptions;
        }
    }
    
    /// <summary>
    /// Declares no members of its own and carries only what Asset provides.
    /// </summary>
    public class SeedAsset : Asset {
        
    }
}
