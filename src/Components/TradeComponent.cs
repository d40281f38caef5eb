/*
 * Records one trade between a vehicle and a trader. It holds the state, the type, the vehicle and
 * trader ids, deal and trust values, and incoming and outgoing resource slots.
 */
using Data;
using UnityEngine;

namespace Components
{    
    [Generator.EZComponent(world:  "EZInterWorld", order: 120, DontExposeToUnity = false, Serialize = true)]
    public struct TradeComponent
    {
        public enum TradeState
        {
            /// <summary>
            /// As the first member, inTradingSession is the state a newly created component starts
            /// in.
            /// </summary>
            inTradingSession,
            transactionRunning,
            transactionFinished,
        }

        public enum TradeType
        {
            /// <summary>
            /// This is the only member, so a default tradeType is always VehicleToTrader.
            /// </summary>
            VehicleToTrader,
        }
        
        public TradeState state;
        public TradeType tradeType;
        public int vehicleEntity;
        public int traderID;
        public bool usingDeal;
        public float trustInvolved;
        
        public ResourceAmount[] _incomingSlots;
        public ResourceAmount[] _outgoingSlots;
    }
}
