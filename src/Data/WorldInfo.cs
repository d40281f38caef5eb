/*
 * Carries a zone id in a private field marked for Odin serialization; since the property's setter
 * is private, outside code can set it only through the constructor.
 */
namespace Data
{
    [System.Serializable]
    public struct WorldInfo
    {
        [OdinSerializer.OdinSerialize]
        private int zoneId;

        public int ZoneId
        {
            get
            {
                return this.zoneId;
            }
            private set
            {
                this.zoneId = value;
            }
        }

        public WorldInfo(int zoneId)
        {
            this.zoneId = zoneId;
        }
    }
}
