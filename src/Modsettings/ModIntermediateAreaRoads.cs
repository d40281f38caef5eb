/*
 * Holds lists of road mesh IDs grouped by piece shape, and merges a mod's instance into this one.
 * ApplyFrom reads the incoming instance's overwriteRoads flag. When the flag is set, every list
 * reference is taken over from the mod. Otherwise each incoming list is appended to the matching
 * list here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Serialization;

namespace Modsettings
{
		[Serializable]
		public class ModIntermediateAreaRoads
		{
				public bool overwriteRoads;
				[Serializable]
				public class RoadMesh
				{
						[StringIDAttribute(StringIDAttribute.StringIDType.Mesh)]
						public int meshID;
				}

				public List<RoadMesh> straightRoadMeshes;
				[FormerlySerializedAs("curveRoadMeshes")]
				public List<RoadMesh> ninetyDegreeTurnMeshes;
				[FormerlySerializedAs("threeWayCrossing")]
				public List<RoadMesh> threeWayJunctionMeshes;
				[FormerlySerializedAs("fourWayCrossing")]
				public List<RoadMesh> fourWayJunctionMeshes;
				public List<RoadMesh> terminatorMeshesStart;
				[FormerlySerializedAs("endPieceMeshes")]
				public List<RoadMesh> terminatorMeshesEnd;

				public void ApplyFrom(ModIntermediateAreaRoads other)
				{
						// The flag is read from the incoming settings, not from this instance, so
						// the mod being applied decides whether to replace or extend.
						if(other.overwriteRoads)
						{
								// Assigning a list shares the same object with the incoming
								// settings, so a later append through either instance shows up in
								// both.
								straightRoadMeshes = other.straightRoadMeshes;
								ninetyDegreeTurnMeshes = other.ninetyDegreeTurnMeshes;
								threeWayJunctionMeshes = other.threeWayJunctionMeshes;
								fourWayJunctionMeshes = other.fourWayJunctionMeshes;
								terminatorMeshesStart = other.terminatorMeshesStart;
								terminatorMeshesEnd = other.terminatorMeshesEnd;
						}
						else
						{
								// On this path, both this list and the incoming list must be
								// non-null for AddRange to succeed.
								straightRoadMeshes.AddRange(other.straightRoadMeshes);
								ninetyDegreeTurnMeshes.AddRange(other.ninetyDegreeTurnMeshes);
								threeWayJunctionMeshes.AddRange(other.threeWayJunctionMeshes);
								fourWayJunctionMeshes.AddRange(other.fourWayJunctionMeshes);
								terminatorMeshesStart.AddRange(other.terminatorMeshesStart);
								terminatorMeshesEnd.AddRange(other.terminatorMeshesEnd);
						}
				}
		}
}
