namespace Data
{
    // do not use AttributeProcessor's auto generated variation,
    // we need this type for some vanilla constraints
    public class _ResCategoryID 
    {
        #region category ids
        /// <summary>
        /// These ids are plain static fields with no initializer, so they read as zero until
        /// something assigns them at startup.
        /// </summary>
        public static int resourceFood;
        public static int resourceWater;
        public static int resourceSettler;
        public static int resourceRaw;
        public static int resourceProcessed;
        public static int resourceItem;
        #endregion
    }
}
