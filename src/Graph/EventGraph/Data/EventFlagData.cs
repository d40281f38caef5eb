/*
 * Defines flag nodes that attach detailed flags to an event. Each concrete subclass of the
 * abstract EventFlagData holds one field of its own flags enum and reports, through
 * CorrespondingEventFlag, the single EventFlag bit that names its category, so a node's category
 * can be read without checking its type.
 */
using System;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Data
{
    [Serializable]
    public abstract class EventFlagData : INode
    {
        /// <summary>
        /// Each override returns exactly one bit, so no two categories share one: HelpFlagData
        /// gives Help (1), DemandFlagData gives Demand (4), and OR-ing them yields 5.
        /// </summary>
        public abstract EventFlag CorrespondingEventFlag { get; }
    }
    
    [NodeAttribute(categories = "Events")]
    public class PositiveEventFlagData : EventFlagData
    {
        [Tooltip("The positive event flags set for the connected event")]
        [GraphDisplay(DisplayType.NodeView)] 
        public PositiveEventFlag positiveEventFlags;
        /// <summary>
        /// The detailed field and this category must agree; here PositiveEventFlag pairs with
        /// PositiveEvent (16).
        /// </summary>
        public override EventFlag CorrespondingEventFlag => EventFlag.PositiveEvent;
    }
    
    [NodeAttribute(categories = "Events")]
    public class ProgressFlagData : EventFlagData
    {
        [Tooltip("The progress flags set for the connected event")]
        [GraphDisplay(DisplayType.NodeView)] 
        public ProgressFlag progressFlags;
        public override EventFlag CorrespondingEventFlag => EventFlag.Progress;
    }
    
    [NodeAttribute(categories = "Events")]
    public class CatastropheFlagData : EventFlagData
    {
        [Tooltip("The catastrophe flags set for the connected event")]
        [GraphDisplay(DisplayType.NodeView)] 
        public CatastropheFlag catastropheFlags;
        public override EventFlag CorrespondingEventFlag => EventFlag.Catastrophe;
    }
    
    [NodeAttribute(categories = "Events")]
    public class HelpFlagData : EventFlagData
    {
        [Tooltip("The help flags set for the connected event")]
        [GraphDisplay(DisplayType.NodeView)] 
        public HelpFlag helpFlag;
        public override EventFlag CorrespondingEventFlag => EventFlag.Help;
    }
    
    [NodeAttribute(categories = "Events")]
    public class DemandFlagData : EventFlagData
    {
        [Tooltip("The demand flags set for the connected event")]
        [GraphDisplay(DisplayType.NodeView)] 
        public DemandFlag demandFlags;
        public override EventFlag CorrespondingEventFlag => EventFlag.Demand;
    }
}
