/*
 * Three POI stages, numbered 0 to 2 in declared order.
 */
namespace SharedData.Data.POIs {
    public enum POIState {
        Undiscovered,
        Discovered,
        Finished
    }
}
