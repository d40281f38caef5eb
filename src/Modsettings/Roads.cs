using UnityEngine;
using System.Collections.Generic;
using System;
using Data;
using UnityEngine.Serialization;


namespace Modsettings
{
    [System.Serializable]
    public class Roads
    {
        
        public bool overwriteCost;
        
        [FormerlySerializedAs("roadTypeCosts")]
        public RoadType[] roadTypes;
        
        

        /// <summary>
        /// Copy first data set using the second dataset... overwriting the old datasets if RoadType is already known
        /// </summary>
        /// <param name="other">Input settings</param>
        public void ApplyFrom(Roads other)
        {
            Dictionary<byte, RoadType> mergedRoadTypes = new Dictionary<byte, RoadType>();

            int highestRoadType = 0;

            if(roadTypes != null)
            {
                for(int i = 0, count = roadTypes.Length; i < count; i++)
                {
                    byte roadType = this.roadTypes[i].roadType;
                    mergedRoadTypes[roadType] = this.roadTypes[i];
                    highestRoadType = Mathf.Max(highestRoadType, roadType);
                }
            } 

			// Copy over/Overwrite the new values if they are not null
			if(other.roadTypes != null)
			{
			    for(int i = 0, count = other.roadTypes.Length; i < count; i++)
			    {
			        byte roadType = other.roadTypes[i].roadType;

			        // The flag is read from the mod, so a known type is only replaced if the mod asks
			        // to overwrite its cost.
			        if(other.overwriteCost || !mergedRoadTypes.ContainsKey(roadType))
			        {
						 mergedRoadTypes[roadType] = other.roadTypes[i];
						 highestRoadType = Mathf.Max(highestRoadType, roadType);

			        }
			    }
			}

            // Indices are capped at 15, so at most 16 slots. Types above 15 are dropped, e.g.
            // types 0, 3 and 20 give a 16-slot array with 20 discarded.
            highestRoadType = Mathf.Min(15, highestRoadType);

            // Unused indices stay as default RoadType structs, e.g. types 0 and 3 leave slots 1
            // and 2 empty.
            roadTypes = new RoadType[highestRoadType + 1];
            foreach(KeyValuePair<byte, RoadType> kvp in mergedRoadTypes)
            {
                if(kvp.Key <= highestRoadType)
                {
                    this.roadTypes[kvp.Key] = kvp.Value;
                }
            }
        }

        [Serializable]
        public struct RoadType
        {
            [SerializeField]
            private string identifier;

            [HideInInspector]
            public int identifierHash;

            [LocaHashSelection]
            public int name;
            [LocaHashSelection]
            public int description;

            [Tooltip("The required technology for this road.")]
            public int technology;

            public byte roadType;
            
            public ResourceAmount[] buildingCost;

            public uint lengthForCost;


            public void GenerateHashFromIdentifier()
            {
                this.identifierHash = Assets.StringToID.ToID(this.identifier);
            }
        }
    }
}
