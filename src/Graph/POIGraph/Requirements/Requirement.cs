/*
 * Abstract base of the requirement nodes; each subclass must state whether it is cachable.
 */
using NewGraph;

namespace Graph.POIGraph.Requirements
{
    [System.Serializable]
    public abstract class Requirement : INode
    {
        public abstract bool Cachable { get; }
    }
}
