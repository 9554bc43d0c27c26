/*
 * Holds one set of movement tuning values as a ScriptableObject asset, created through the menu
 * entry below and edited in the Inspector, where the Range attributes bound each slider.
 * PlayerMovement reads these fields every frame through the stats for the player's element, so
 * edits take effect during play. Times are in seconds, and speeds are in world units per second as
 * used with Rigidbody2D velocity.
 */
using UnityEngine;

namespace Assets.Scripts.Player
{
    [CreateAssetMenu(fileName = "PlayerMovementStats", menuName = "Scriptable Objects/PlayerMovementStats")]
    public class PlayerMovementStats : ScriptableObject
    {
        /// <summary>
        /// Used both as the sinking gravity scale for non-swimmers and, negated, as the resting
        /// vertical target speed in water; negative values make the player rise.
        /// </summary>
        [Range(-50, 50)] public float buoyancy;
        /// <summary>
        /// Shifts the water probe center up from the collider's middle.
        /// </summary>
        [Range(-2f, 2f)] public float floatDetectionOffset;

        [Header("Jump Checks and timers")]
        public LayerMask groundLayer;
        public LayerMask waterLayer;

        [Header("Horizontal Movement")]
        [Range(0f, 50f)] public float maxSpeed = 9f;
        [Range(0f, 1f)] public float groundAccelerationTime = 0.1f; //in seconds
        [Range(0f, 1f)] public float groundDecelerationTime = 0.05f; //in seconds
        [Range(0f, 1f)] public float airAccelerationTime = 0.1f; //in seconds
        [Range(0f, 1f)] public float airDecelerationTime = 0.05f; //in seconds
        [Range(0f, 2f)] public float airSpeedMultiplier = 1.1f;
        
        [Header("Water Movement")]
        public bool canSwim = true;
        public bool canFloat = true;
        [Range(0f, 2f)] public float swimAccelerationTime = 0.1f;
        [Range(0f, 2f)] public float swimDecelerationTime = 0.05f;
        [Range(0f, 50f)] public float swimSpeed = 5f;
        [Range(0f, 50f)] public float onWaterSpeed = 5f;
        [Range(0f, 50f)] public float drownOrFloatSpeed = 5f;
        [Range(0f, 3f)] public float underWaterJumpTime = 1f;
        [Range(0f, 10f)] public float floatingYSpeed = 0.5f;

        [Header("Dash and dodge")] 
        public bool canDash = true;
        public bool canDashInEightDirections = true;
        public bool canDodge = true;
        /// <summary>
        /// dashTime is how long the dash velocity is re-applied. dashCooldown starts at the same
        /// press, so with both at 0.5 a new dash may begin as the old one ends, if a contact reset
        /// happened in between.
        /// </summary>
        public float dashSpeed = 15f;
        public float dashTime = 0.5f;
        public float dashCooldown = 0.5f;
        public float waterDashSpeed = 10f;
        
        [Header("Jump")]
        [Range(0f, 50f)] public float jumpForce = 12f; //the initial vertical velocity added upon pressing jump
        
        [Header("Double Jump")]
        public bool canDoubleJump = true;
        [Range(0f, 50f)] public float doubleJumpForce = 16f;  //the initial vertical velocity added upon double jump
        
        [Header("Wall Movement")] //applies for wall jump, wall climb, wall slide
        public bool canClimb = true;
        public bool canStickToWall = true;
        [Range(0f, 50f)] public float wallJumpForce = 12f;
        [Range(0f, 50f)] public float wallSlideSpeed = 3f;
        [Range(0f, 50f)] public float wallClimbSpeed = 3f;
        [Range(0f, 1f)] public float wallAccelerationTime = 0.2f;
        
        [Header("Gravity stuff")] 
        [Range(0f, 50f)] public float maxFallSpeed = 15f;
        [Range(0f, 50f)] public float gravityScale = 7f;
        [Range(0f, 5f)] public float fallGravityScaleMultiplier = 1.2f;
        /// <summary>
        /// Vertical speed below this magnitude counts as the jump peak and gets
        /// jumpPeakGravityMultiplier.
        /// </summary>
        [Range(0f, 1f)] public float jumpPeakVelocityThreshold = 0.1f;
        [Range(0f, 2f)] public float jumpPeakGravityMultiplier = 0.8f;
        [Range(0f, 1f)] public float jumpBufferTime = 0.1f;
        [Range(0f, 1f)] public float coyoteTime = 0.1f;
        [Range(0f, 1f)] public float wallCoyoteTime = 0.3f;
        [Range(0f, 1f)] public float groundJumpDistance = 0.1f;
        [Range(0f, 1f)] public float wallHoldDistance = 0.2f;
        /// <summary>
        /// How long holding jump keeps re-setting the launch velocity, per jump kind.
        /// </summary>
        [Range(0f, 1f)] public float maxJumpButtonTime = 0.15f;
        [Range(0f, 1f)] public float doubleJumpMaxButtonTime = 0.05f;
        [Range(0f, 1f)] public float wallJumpMaxButtonTime = 0.1f;
        /// <summary>
        /// Seconds after a wall jump during which move input is ignored.
        /// </summary>
        [Range(0f, 1f)] public float wallJumpIgnoreInputTime = 0.3f;
        /// <summary>
        /// Length of the downward water probe, and of the vector whose end and midpoint the surface
        /// and floating checks test.
        /// </summary>
        [Range(0f, 2f)] public float floatAirDistance = 0.3f;
    }
}
