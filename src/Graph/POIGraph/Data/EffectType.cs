/*
 * Effect types with fixed values: All 0, Light 1, Particle 2.
 */
namespace Graph.POIGraph.Data {
    public enum EffectType {
        All = 0, Light = 1, Particle = 2
    }
}
