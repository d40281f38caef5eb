/*
 * Serializable description of one point-of-interest set. It holds placement, possible stories,
 * ambient sound settings, resource production stages, recast graph bytes, visuals, lights and
 * effects. It also keeps pathfinding, sound and camera data for each interactable, keyed by
 * string. The constructor normalizes the two ambient distance ratios, copies some collections and
 * keeps others by reference. GetSoundOffset and GetEventContainer are lookups over that stored
 * data.
 */
using System;
using System.Collections.Generic;
using Components;
using Graph.POIGraph;
using Graph.POIGraph.Data;
using OdinSerializer;
using SharedData.Data.RuinSets;
using SharedData.Data.Expeditions;
using UnityEngine;

namespace SharedData.Data.POIs
{
    [Serializable]
    public struct IngamePOISet
    {
        public int versionNumber;

        public string assetName;

        public int id;

        public Vector3 rootPosition;
        public Quaternion rootRotation;
        public float radius;

        public List<EventContainer> possibleStories;

        [Tooltip("The ambient sound of this POISet")] [StringID(StringIDAttribute.StringIDType.SFX, true)]
        public int ambientSound;
        [Tooltip("The offset of the ambient sound")]
        public Vector3 ambientOffset;
        [Tooltip("The percentage of the RuinSet radius applied as minDistance")]
        public float ambientSoundMinDistance;
        [Tooltip("The percentage of the RuinSet radius applied as maxDistance")]
        public float ambientSoundMaxDistance;
        
        public List<POIResourceProductionStage> resourceProductionStages;
        [HideInInspector] public byte[] recastGraphData;
        
        public byte[] permanentRecastGraphData;

        public List<RuinVisual> poiVisuals;

        public Dictionary<string, List<List<LightsComponent.LightData>>> lights;
        public Dictionary<string, List<List<EffectComponent.EffectData>>> effects;

        public Dictionary<string, NavmeshCutData> movingOrRemovingInteractables;

        public List<NodeLinkData> nodeLinks;

        public Dictionary<string, NodeLinkData> interactableNodeLinks;

        public Dictionary<string, byte[]> walkableInteractableGraphData;
        public Dictionary<string, List<Vector3>> walkableInteractableEntryPoints;

        public Dictionary<string, InteractableSoundData> interactableSounds;

        public Dictionary<string, Graph.POIGraph.Data.Transform> cameraPositions;
        
        /// <summary>
        /// Private and marked for Odin serialization, so it is read through GetSoundOffset.
        /// </summary>
        [OdinSerialize] private Dictionary<string, Vector3> soundOffsets;
        
        public IngamePOISet(int versionNumber, string assetName, int id, Vector3 rootPosition, Quaternion rootRotation,
            float radius, List<EventContainer> possibleStories, int ambientSound, Vector3 ambientOffset, float ambientSoundMinDistance, float ambientSoundMaxDistance,
            List<POIResourceProductionStage> resourceProductionStages, byte[] recastGraphData, byte[] permanentRecastGraphData,
            List<RuinVisual> poiVisuals, Dictionary<string, List<List<LightsComponent.LightData>>> lights,
            Dictionary<string, List<List<EffectComponent.EffectData>>> effects,
            Dictionary<string, NavmeshCutData> movingOrRemovingInteractables, List<NodeLinkData> nodeLinks,
            Dictionary<string, NodeLinkData> interactableNodeLinks,
            Dictionary<string, byte[]> walkableInteractableGraphData,
            Dictionary<string, List<Vector3>> walkableInteractableEntryPoints,
            Dictionary<string, InteractableSoundData> interactableSounds,
            Dictionary<string, Vector3> soundOffsets,
            Dictionary<string, Graph.POIGraph.Data.Transform> cameraPositions)
        {
            this.versionNumber = versionNumber;
            this.assetName = assetName;
            this.id = id;
            this.rootPosition = rootPosition;
            this.rootRotation = rootRotation;
            this.radius = radius;
            
            // new List and new Dictionary throw ArgumentNullException on null, so possibleStories,
            // resourceProductionStages, poiVisuals, lights, effects,
            // movingOrRemovingInteractables, nodeLinks and interactableNodeLinks must be non-null.
            // The copies are shallow, so the inner lists of lights and effects stay shared with
            // the caller.
            this.possibleStories = new List<EventContainer>(possibleStories);
            this.ambientSound = ambientSound;
            this.ambientOffset = ambientOffset;
            // A minimum ratio of 1 or more falls back to 0, and a maximum of 0 or less falls back
            // to 1. So min 1.5 becomes 0 and max -0.2 becomes 1.0, while values in between pass
            // through unchanged.
            this.ambientSoundMinDistance = (ambientSoundMinDistance >= 1f) ? 0 : ambientSoundMinDistance;
            this.ambientSoundMaxDistance = (ambientSoundMaxDistance <= 0f) ? 1.0f : ambientSoundMaxDistance;
            
            this.resourceProductionStages = new List<POIResourceProductionStage>(resourceProductionStages);
            // Both byte arrays are kept by reference, not copied.
            this.recastGraphData = recastGraphData;
            this.permanentRecastGraphData = permanentRecastGraphData;

            this.poiVisuals = new List<RuinVisual>(poiVisuals);
            this.lights = new Dictionary<string, List<List<LightsComponent.LightData>>>(lights);
            this.effects = new Dictionary<string, List<List<EffectComponent.EffectData>>>(effects);
            this.movingOrRemovingInteractables = new Dictionary<string, NavmeshCutData>(movingOrRemovingInteractables);

            this.nodeLinks = new List<NodeLinkData>(nodeLinks);
            this.interactableNodeLinks = new Dictionary<string, NodeLinkData>(interactableNodeLinks);

            // These dictionaries and cameraPositions are stored as given and not copied, so a null
            // passes through and the caller's dictionaries stay shared.
            this.walkableInteractableGraphData = walkableInteractableGraphData;
            this.walkableInteractableEntryPoints = walkableInteractableEntryPoints;
            this.interactableSounds = interactableSounds;
            this.soundOffsets = soundOffsets;

            this.cameraPositions = cameraPositions;
        }
        
        /// <summary>
        /// Returns Vector3.zero both when soundOffsets is null and when the ID has no entry, so a
        /// missing entry looks the same as a zero offset; a null interactableId throws in
        /// TryGetValue.
        /// </summary>
        public Vector3 GetSoundOffset(string interactableId)
        {
            return (soundOffsets != null && soundOffsets.TryGetValue(interactableId, out var offset))
                ? offset
                : Vector3.zero;
        }
        /// <summary>
        /// A linear search that returns the first story with a matching id, or null if none
        /// matches; possibleStories must be non-null.
        /// </summary>
        public EventContainer GetEventContainer(int eventContainerId)
        {
            for (int i = 0, count = possibleStories.Count; i < count; ++i)
            {
                var eventContainer = possibleStories[i];
                if (eventContainer.id == eventContainerId)
                    return eventContainer;
            }

            return null;
        }
    }
}
