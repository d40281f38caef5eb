/*
 * Ties a trading post to one trader, stored as an int that is tagged as a trader string id.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 122, DontExposeToUnity = false, Serialize = true)]
    public struct TradingPostComponent
    {
        [StringIDAttribute(idType: StringIDAttribute.StringIDType.Trader, allowNone: false)]
        public int traderID;
    }
}
