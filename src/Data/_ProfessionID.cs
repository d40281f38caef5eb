using UnityEngine;

namespace Data {
    /**
     * A list of all available aufgaben 
     */
    public static class _ProfessionID {

        /**
         * This aufgaben is not available!
         */
        public static int none;
        
        /**
         * This aufgaben is a builder! Builds things! 
         */
        public static int builder;

    }
}
