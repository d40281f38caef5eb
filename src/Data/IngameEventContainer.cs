/*
 * Serializable holder of an ID and a list of event chain containers; the constructor copies the
 * given list, so the container owns its own List instance and a null list throws.
 */
using System;
using System.Collections.Generic;
using Graph.EventGraph;
using UnityEngine;
using UnityEngine.Serialization;

namespace Data
{
    [Serializable]
    public struct IngameEventContainer
    {
        [HideInInspector] public int id;

        [FormerlySerializedAs("sectorEventChains")]
        public List<EventChainContainer> eventChains;

        public IngameEventContainer(List<EventChainContainer> eventChains)
        {
            this.id = 0;
            this.eventChains = new List<EventChainContainer>(eventChains);
        }
    }
}
