/*
 * Wraps ruin sets and event-chain containers as assets whose ids are written back into the wrapped
 * data after SetID. A ruin-set asset can be read back from OdinSerializer binary bytes, and event
 * containers are grouped by a package type.
 */
using System;
using System.Collections.Generic;
using OdinSerializer;
using UnityEngine;
using Object = System.Object;
using Random = System.Random;

namespace Assets {
    
    public class IngameRuinSetAsset : Asset {
        
        public SharedData.Data.RuinSets.IngameRuinSet ruinSet;

        /// <summary>
        /// The parameter is stored directly, so the id assigned below is visible to whoever else
        /// holds the same IngameRuinSet.
        /// </summary>
        public IngameRuinSetAsset(string id, SharedData.Data.RuinSets.IngameRuinSet ruinSetAsset) {
            ruinSet = ruinSetAsset;
            SetID(id);
            ruinSet.id = this.id;
        }
        
        /// <summary>
        /// The bytes must hold an IngameRuinSetAsset written in OdinSerializer's Binary format.
        /// </summary>
        public static IngameRuinSetAsset FromBytes(byte[] bytes) {
            var readIngameRuinSet = SerializationUtility.DeserializeValue<IngameRuinSetAsset>(bytes, DataFormat.Binary);
            return readIngameRuinSet;
        }
    }

    public class IngameEventContainerAsset : Asset {
        public Data.IngameEventContainer ingameEventContainer;
        /// <summary>
        /// The container is built here from the event chains, so the caller passes raw chains
        /// rather than a finished container.
        /// </summary>
        public IngameEventContainerAsset(string id, List<Graph.EventGraph.EventChainContainer> eventChains) {
            ingameEventContainer = new Data.IngameEventContainer(eventChains);
            SetID(id);
            ingameEventContainer.id = this.id;
        }
    }
    
    public class IngameEventContainerPackageAsset : AssetPackage<IngameEventContainerAsset> { }
    
}
