using System;
using UnityEngine;

namespace Data {
    /**
     *  This struct contains settings a trader can have in game
     */
    [Serializable]
    public struct IngameTrader {
        /**
         * The associated id of this trader
         */
        [HideInInspector]
        public int traderID;

        /**
         *  The category this trader belongs to
         */
        [HideInInspector]
        public int categoryID;

        /**
         * The list of resources this trader is going to trade
         */
        [Tooltip("List of resources this trader is going to trade")]
        [StringID(StringIDAttribute.StringIDType.Resource)]
        public int[] tradeResources;
        
        /**
         * Possible slot elements!
         * (This will be some kind of special resource)
         */
        [Tooltip("Possible slot elements! (This will be some kind of special resource)")]
        [StringID(StringIDAttribute.StringIDType.Resource)]
        public int[] possibleSlotElements;
        
        /**
         * The trust level a player has to reach to enable the deal option
         */
        [Tooltip("Trust threshold to enable the deal-option")]
        public float dealTrustThreshold;
        
        /**
         * Percentage the price for outgoing resources is going to be reduced by.
         */
        [Tooltip("The price-reduction on all outgoing wares in deal-option")]
        public float dealPriceReductionFactor;
        
        /**
         * Initial trust setting with this trader.
         */
        [Tooltip("The price-reduction on all outgoing wares in deal-option")] 
        public float initialTrust;

        /**
         * If the trust goes over this value it will be fixed to this value.
         */
        [Tooltip("The maximum trust the player can reach with this trader.")]
        public float maxTrust;

        /// <summary>
        /// Id of the character tied to this trader; the StringID attribute lets it be picked from
        /// the character id list.
        /// </summary>
        [StringID(StringIDAttribute.StringIDType.Character)]
        public int character;    
    }
}
