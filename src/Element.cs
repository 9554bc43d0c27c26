/*
 * Four single-bit element flags plus every combination of two, three or four of them, so an
 * element can be a set combined and tested with bitwise operators.
 */
namespace Assets.Scripts
{
    public enum Element
    {
        None = 0,
        Earth = 1 << 0,
        Air = 1 << 1,
        Water = 1 << 2,
        Fire = 1 << 3,
        AirEarth = Air | Earth,
        WaterEarth = Water | Earth,
        WaterAir = Water | Air,
        FireEarth = Fire | Earth,
        FireAir = Fire | Air,
        FireWater = Fire | Water,
        WaterAirEarth = Water | Air | Earth,
        FireAirEarth = Fire | Air | Earth,
        FireWaterEarth = Fire | Water | Earth,
        FireWaterAir = Fire | Water | Air,
        /// <summary>
        /// All has all four bits set, value 15.
        /// </summary>
        All = Fire | Water | Air | Earth
    }
}
