/*
 * Event node naming an effect type, an interactable picked by string ID and an integer index, all
 * shown in both graph views.
 */
using GraphTools;
using NewGraph;
using UnityEngine;
using UnityEngine.Serialization;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class SetEffectSceneEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public Graph.POIGraph.Data.EffectType effectType;

        [ObjectSelection]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public string interactable;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public int index;
    }
}
