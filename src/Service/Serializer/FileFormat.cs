/*
 * Holds file format version numbers; LOADED_FILEFORMAT is a mutable static that is -1 until
 * assigned.
 */
namespace Service.Serializer
{
    public static class FileFormat
    {
        public const int CURRENT_FILEFORMAT = 46;
        public const int MINIMUM_VALID_FILEFORMAT = 34;

        public static int LOADED_FILEFORMAT = -1;
    }
}
