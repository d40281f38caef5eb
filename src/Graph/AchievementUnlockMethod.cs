using System;

namespace Graph {
    /// <summary>
    /// Stored by position, so new methods should be appended to keep existing data valid.
    /// </summary>
    public enum AchievementUnlockMethod {
        /**
         * The achievement is only unlocked via game event calls
         */
        Unlock,
        
        /**
         * The achievement is unlocked as soon as the game total stat is reached.
         */
        UnlockWithGlobalStat,
        
        /**
         * A stat is incremented until it reaches the final amount.
         */
        Progress
    }
}
