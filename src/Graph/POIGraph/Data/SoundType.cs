/*
 * Two sound kinds with fixed values, OneShot as 0 and Loopable as 1.
 */
namespace Graph.POIGraph.Data {
    public enum SoundType {
        OneShot = 0,
        Loopable = 1
    }
}
