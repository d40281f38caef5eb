using System;

namespace Data {
    /**
     * This struct represents a trader resource with it's associated id and it's current price and trust based price
     */
    [Serializable]
    public struct TraderResource {
        /**
         * The id referencing the associated resource
         */
        public int resourceId;

        /**
         * The current price of the resource in it's current trust state
         */
        public float priceNormal;

        /**
         * The price the resource would cost in the deal option.
         */
        public float priceDeal;
    }
}
