/*
 * Ground kinds with explicit numbers: None is -1, zone grounds run from 0 to 9 and inter-area
 * grounds from 21 to 28.
 */
namespace Data
{
    public enum GroundType
    {
        None = -1,
        ZoneDefaultGround = 0,
        ZoneWater = 1,
        ZoneMountain = 2,
        ZoneContaminated = 3,
        ZoneSwamp = 4,
        ZoneFertile = 5,
        ZoneStreet = 6,
        ZoneBuilding = 7,
        ZoneRuin = 8,
        ZoneCrop = 9,

        /// <summary>
        /// Values 10 to 20 are unused, so casting one of them gives an unnamed GroundType.
        /// </summary>
        ZoneToInterArea = 21,
        InterAreaGround = 22,
        InterAreaRiver = 23,
        InterAreaMountain = 24,
        InterAreaRoad = 25,
        InterAreaRuin = 26,
        InterAreaPlateau = 27,
        InterAreaLake = 28,
    }
}
