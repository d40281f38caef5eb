/*
 * Three technology branches; with no explicit values they number 0, 1 and 2.
 */
namespace Data.Technology {
    public enum TechnologyBranch { Branch1, Branch2, Branch3 }
}
