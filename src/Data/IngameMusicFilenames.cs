/*
 * Pairs a zone music file name with an interzone music file name.
 */
namespace Data
{
    public struct IngameMusicFilenames
    {
        public string zoneFilename;
        public string interzoneMusicFilename;
    }
}
