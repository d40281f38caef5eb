/*
 * Event node describing a sound played on an interactable: its type, an audio effect, a minimum
 * and maximum distance, an optional custom rolloff curve and an optional override of the
 * interactable's own sound. The audioEffect, overwrite and overwriteAudio fields carry no
 * GraphDisplay attribute.
 */
using Data;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class PlaySoundEvent : POIEvent
    {
        [Tooltip("Defines what kind of sound is played")]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public Graph.POIGraph.Data.SoundType soundType;
        
        [Tooltip("Defines what kind of effect is applied to the audio")]
        public AudioEffect audioEffect;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public float minDistance;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public float maxDistance;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public bool overrideRolloff;
        
        /// <summary>
        /// The default curve falls from 1 at time 0, through 0.36 at time 0.28 with in and out
        /// tangents of -1, down to 0 at time 1.
        /// </summary>
        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        public AnimationCurve customRolloff = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.28f, 0.36f, -1, -1), new Keyframe(1, 0));

        [Tooltip("The interactable on which the sound should play")]
        [ObjectSelection]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public string interactable;
        
        [Tooltip("Whether or not this node should overwrite the sound set on the interactable.")]
        public bool overwrite;

        /// <summary>
        /// This is a single int, even though the SFX selector allows multiple selection.
        /// </summary>
        [Tooltip("The sound to use instead of the interactable one, if overwrite is true.")]
        [StringID(StringIDAttribute.StringIDType.SFX, multipleSelection: true)]
        public int overwriteAudio;
    }
}
