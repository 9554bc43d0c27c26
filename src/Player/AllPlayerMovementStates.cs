/*
 * A designer-made asset that holds one movement-settings slot for each of sixteen element
 * combinations, from no element through all four. GetPlayerMovementStats picks the slot that
 * matches an Element value with a single switch, so callers never touch the fields directly. All
 * slots are filled in the Inspector.
 */
using UnityEngine;

namespace Assets.Scripts.Player {
    /// <summary>
    /// The asset is created from the editor's Create menu under Scriptable Objects/PlayerElements,
    /// and its default file name differs from the class name.
    /// </summary>
    [CreateAssetMenu(fileName = "PlayerElements", menuName = "Scriptable Objects/PlayerElements")]
    public class AllPlayerMovementStates : ScriptableObject
    {
        /// <summary>
        /// The empty slot and the four single-element slots; each name matches the Element member
        /// the switch sends to it.
        /// </summary>
        [SerializeField] private PlayerMovementStats none;
        [SerializeField] private PlayerMovementStats fire;
        [SerializeField] private PlayerMovementStats water;
        [SerializeField] private PlayerMovementStats air;
        [SerializeField] private PlayerMovementStats earth;

        /// <summary>
        /// The six slots for pairs of two different elements.
        /// </summary>
        [SerializeField] private PlayerMovementStats fireWater;
        [SerializeField] private PlayerMovementStats fireAir;
        [SerializeField] private PlayerMovementStats fireEarth;
        [SerializeField] private PlayerMovementStats waterAir;
        [SerializeField] private PlayerMovementStats waterEarth;
        [SerializeField] private PlayerMovementStats airEarth;

        /// <summary>
        /// The four three-element slots, then the slot for all four elements together.
        /// </summary>
        [SerializeField] private PlayerMovementStats fireWaterAir;
        [SerializeField] private PlayerMovementStats fireWaterEarth;
        [SerializeField] private PlayerMovementStats fireAirEarth;
        [SerializeField] private PlayerMovementStats waterAirEarth;
        [SerializeField] private PlayerMovementStats all;

        /// <summary>
        /// Returns the slot whose name matches the given Element member; for example,
        /// Element.FireAir returns fireAir.
        /// </summary>
        public PlayerMovementStats GetPlayerMovementStats(Element element)
        {
            PlayerMovementStats returnStats;

            switch(element)
            {
                case Element.None:            returnStats = none;           break;
                case Element.Water:           returnStats = water;          break;
                case Element.Air:             returnStats = air;            break;
                case Element.Earth:           returnStats = earth;          break;
                case Element.Fire:            returnStats = fire;           break;
                case Element.FireWater:       returnStats = fireWater;      break;
                case Element.FireAir:         returnStats = fireAir;        break;
                case Element.FireEarth:       returnStats = fireEarth;      break;
                case Element.WaterAir:        returnStats = waterAir;       break;
                case Element.WaterEarth:      returnStats = waterEarth;     break;
                case Element.AirEarth:        returnStats = airEarth;       break;
                case Element.FireWaterAir:    returnStats = fireWaterAir;   break;
                case Element.FireWaterEarth:  returnStats = fireWaterEarth; break;
                case Element.FireAirEarth:    returnStats = fireAirEarth;   break;
                case Element.WaterAirEarth:   returnStats = waterAirEarth;  break;
                case Element.All:             returnStats = all;            break;
                // Any value outside the sixteen listed cases falls back to the none slot instead
                // of throwing.
                default:                      returnStats = none;           break;
            }

            return returnStats;
        }
    }
}
