/*
 * Drives a 2D platformer character each frame by reading input, probing the scene with casts and
 * writing the Rigidbody2D's velocity and gravity scale directly. Update runs its stages in a fixed
 * order: sensing (water, ground, wall), then actions (dash, move, jump), then gravity tuning,
 * timer countdown and camera damping. Each stage reads flags that earlier stages set in the same
 * frame. Tuning comes from a PlayerMovementStats asset looked up by the current element on every
 * access. Short-lived behaviour such as coyote time, jump buffering, held jumps, dash duration and
 * the input lockout after a wall jump is kept in float timers that count down by frame time.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Player
{
    public class PlayerMovement : MonoBehaviour
    {
        [SerializeField] private AllPlayerMovementStates allPlayerMovementsStates;
        [SerializeField] private Element playerElement;
        public Element PlayerElement { get { return playerElement; } private set { playerElement = value; } }

        /// <summary>
        /// Looked up again on every use, so changing playerElement switches all tuning at once.
        /// </summary>
        private PlayerMovementStats pms => allPlayerMovementsStates.GetPlayerMovementStats(PlayerElement);
        /// <summary>
        /// Only Turn writes this. The setter keeps FacingRightInt at 1 or -1 to match, so the two
        /// never disagree.
        /// </summary>
        public bool IsFacingRight { get => isFacingRight; private set
            {
                isFacingRight = value;
                if (value)
                    FacingRightInt = 1;
                else
                    FacingRightInt = -1;
            }
        }
        /// <summary>
        /// Starts at -1 to match isFacingRight, so anything multiplied by it points left before
        /// the first turn.
        /// </summary>
        public int FacingRightInt { get; private set; } = -1;
        
        /// <summary>
        /// Water probe geometry: the center sits floatDetectionOffset above the collider's middle,
        /// and the vector spans floatAirDistance upward from it.
        /// </summary>
        private Vector2 FloatDetectionVector => Vector2.up * pms.floatAirDistance;
        private Vector2 FloatDetectionCenter => collider.bounds.center + Vector3.up * pms.floatDetectionOffset;

        private bool isFacingRight;
        private bool floatingUpwards;
        private bool isGrounded;
        private bool isOnWall;
        private bool isJumping;
        private bool isDoubleJumping;
        private bool isWallJumping;
        private bool didDoubleJump;
        /// <summary>
        /// Set when a queued jump should fire; Jump treats it like a press and clears it.
        /// </summary>
        private bool bufferedJumpReady;
        private bool didDashOrDodge;
        private bool isInWater;
        private bool isFloatingInWater;
        
        /// <summary>
        /// Every timer is decremented only while positive and may end slightly below zero; all
        /// checks use &gt; 0 or &lt;= 0, so any non-positive value means expired.
        /// </summary>
        private float coyoteTimer;
        private float coyoteWallTimer;
        private float jumpPressedTimer;
        private float underwaterJumpPressedTimer;
        private float jumpBufferTimer;
        private float ignoreInputTimer;
        private float dashOrDodgeInProgressTimer;
        private float dashCooldownTimer;
        private Vector2 dashDirection;

        /// <summary>
        /// SmoothDamp velocity state carried between frames; the Y one is shared by wall climbing
        /// and water movement.
        /// </summary>
        private float _accelerationXLerping;
        private float _accelerationYLerping;

        private Rigidbody2D rb;
        private BoxCollider2D collider;
        private Vector2 movement;
        private SpriteRenderer spriteRenderer;
        private RaycastHit2D groundHit;
        private RaycastHit2D wallHit;
        private RaycastHit2D waterSurfaceHitTop;
        private RaycastHit2D waterHitBottom;
        private RaycastHit2D floatTopHit, floatBottomHit;
        private float fallSpeedYDampingCameraThreshold;

        private UserInput userInput;

        private void Awake()
        {
            rb = GetComponent<Rigidbody2D>();
            collider = GetComponent<BoxCollider2D>();
            spriteRenderer = GetComponent<SpriteRenderer>();
            // CameraManager.instance must already exist when this runs; the threshold is copied
            // once, so later changes to it are not seen here.
            fallSpeedYDampingCameraThreshold = CameraManager.instance.fallSpeedDampingChangeThreshold;
            userInput = UserInput.Instance;
        }

        /// <summary>
        /// CheckGround reads isInWater from CheckWater, and CheckWall reads isGrounded. The checks
        /// may set bufferedJumpReady for Jump to consume later this frame. Gravity tuning runs
        /// after Move and Jump so its gravity scale wins. CountTimers runs last, so timers set this
        /// frame keep their full length through it.
        /// </summary>
        private void Update()
        {
            TurnCheck();
            CheckWater();
            CheckGround();
            CheckWall();
            Dash();
            Move();
            Jump();
            AdjustGravityAndVerticalAcceleration();
            CountTimers();
            LerpCameraYDamping();
        }

        /// <summary>
        /// Switches camera damping once per fall. The falling request is made only when velocity
        /// drops below the threshold and no lerp is running or already made. The flag is cleared
        /// and normal damping requested once vertical velocity is zero or upward and no lerp is
        /// running.
        /// </summary>
        private void LerpCameraYDamping()
        {
            if (
                rb.linearVelocityY < fallSpeedYDampingCameraThreshold
                && !CameraManager.instance.IsLerpingYDamping
                && !CameraManager.instance.LerpedFromPlayerFalling)
            {
                CameraManager.instance.LerpYDamping(true);
            }
            
            if (rb.linearVelocityY >= 0f && !CameraManager.instance.IsLerpingYDamping)
            {
                CameraManager.instance.LerpedFromPlayerFalling = false;
                CameraManager.instance.LerpYDamping(false);
            }
        }

        private void FixedUpdate()
        {
        }
        
        private void TurnCheck()
        {
            // Facing follows actual velocity, not input; the 0.01 dead zone keeps tiny drift from
            // flipping the character.
            if (Mathf.Abs(rb.linearVelocityX) > 0.01
                && (rb.linearVelocityX < 0f && IsFacingRight || rb.linearVelocityX > 0f && !IsFacingRight))
            {
                Turn();
            }
        }

        /// <summary>
        /// Starts a dash on press, then re-applies the dash velocity every frame until
        /// dashOrDodgeInProgressTimer runs out. While that timer runs the guard is skipped, so the
        /// cooldown or the used flag never cuts a running dash short.
        /// </summary>
        private void Dash()
        {
            //unless still dashing: if can't dash or dodge or haven't waited for dash cooldown or already dashed: return
            if (dashOrDodgeInProgressTimer <= 0f && ((!pms.canDash && !pms.canDodge) || dashCooldownTimer > 0f || didDashOrDodge))
                return;

            if (dashOrDodgeInProgressTimer <= 0f && userInput.Controls.Player.Dash.WasPressedThisFrame())
            {
                dashOrDodgeInProgressTimer = pms.dashTime;
                dashCooldownTimer = pms.dashCooldown;
                // Cleared only by ResetJumpFlagsAndTimers, so there is at most one dash until the
                // next ground, wall or reset-giving water contact.
                didDashOrDodge = true;

                // Horizontal-only dashes keep the stick's x unnormalized: input (0.5, 0.8) gives
                // (0.5, 0), which at dashSpeed 15 dashes at 7.5 units per second. Eight-direction
                // dashes are unit length.
                if (pms.canDash)
                {
                    // Turning first makes the facing-based default direction point away from the
                    // wall.
                    if (isOnWall)
                        Turn();
                    
                    //dash and flip if on wall (when moving opposite to player)
                    if (pms.canDashInEightDirections ? userInput.moveInput != Vector2.zero : userInput.moveInput.x != 0f)
                    {
                        // With eight directions off only the horizontal part is kept; a pure up or
                        // down input then counts as none and the dash follows the facing.
                        dashDirection = pms.canDashInEightDirections ? userInput.moveInput.normalized : new Vector2(userInput.moveInput.x, 0);
                    }
                    else
                    {
                        dashDirection = Vector2.right * FacingRightInt;
                    }
                }
            }
            
            // Velocity is overwritten each frame of the dash, so the path stays straight. Gravity
            // stays at zero because AdjustGravityAndVerticalAcceleration returns early until the
            // timer ends.
            if (dashOrDodgeInProgressTimer > 0f && pms.canDash)
            {
                rb.gravityScale = 0f;
                if (isInWater || isFloatingInWater)
                    rb.linearVelocity = pms.waterDashSpeed * dashDirection;
                else
                    rb.linearVelocity = pms.dashSpeed * dashDirection;
            }
        }

        /// <summary>
        /// When not dashing, a press or buffered jump picks one jump kind by priority. Holding the
        /// button then re-sets that jump's velocity until its button timer ends, which gives
        /// variable height. Releasing the button, or being in water as a swimmer, clears the
        /// jump-kind flags so a held rise stops.
        /// </summary>
        private void Jump()
        {
            if (dashOrDodgeInProgressTimer <= 0f 
                && !(userInput.Controls.Player.Jump.WasReleasedThisFrame() 
                     || (isInWater && pms.canSwim)))
            {
                if (userInput.Controls.Player.Jump.WasPressedThisFrame() || bufferedJumpReady)
                {
                    bufferedJumpReady = false;
                    
                    //double jump?
                    if (pms.canDoubleJump
                        && !isFloatingInWater
                        && !isGrounded && !isOnWall
                        && coyoteTimer <= 0f && coyoteWallTimer <= 0f
                        && !didDoubleJump
                        && ignoreInputTimer <= 0f)
                    {
                        // Reachable only in the air with both coyote windows spent, so ground,
                        // wall and coyote jumps win even though this branch is tested first.
                        isDoubleJumping = true;
                        rb.linearVelocityY = pms.doubleJumpForce;

                        jumpPressedTimer = pms.doubleJumpMaxButtonTime;
                        didDoubleJump = true;
                    }
                    
                    //wall jump?
                    else if (ignoreInputTimer <= 0f && (isOnWall || coyoteWallTimer > 0f))
                    {
                        // Turning before setting velocity makes FacingRightInt point away from the
                        // wall, so the jump leaves at 45 degrees with wallJumpForce on both axes.
                        // ignoreInputTimer keeps stick input out of Move meanwhile.
                        isWallJumping = true;
                        if (isOnWall)
                            Turn();
                        rb.linearVelocity = new Vector2(pms.wallJumpForce * FacingRightInt, pms.wallJumpForce);

                        ignoreInputTimer = pms.wallJumpIgnoreInputTime;
                        jumpPressedTimer = pms.wallJumpMaxButtonTime;
                        coyoteWallTimer = 0f;
                    }
                    // normal jump?
                    else if (isGrounded || coyoteTimer > 0f || isFloatingInWater)
                    {
                        // Floating at the surface counts as ground here. For a non-swimmer in
                        // water, underwaterJumpPressedTimer opens a separate hold window that
                        // CheckWater turns into a buffered jump if the player leaves the water
                        // while it runs.
                        isJumping = true;
                        rb.linearVelocityY = pms.jumpForce;
                        
                        jumpPressedTimer = pms.maxJumpButtonTime;
                        if (isInWater && !pms.canSwim) underwaterJumpPressedTimer = pms.underWaterJumpTime;
                        coyoteTimer = 0f;
                    }
                    else
                    {
                        // No jump is possible yet, so the press is queued. ResetJumpFlagsAndTimers
                        // turns it into bufferedJumpReady if contact comes within jumpBufferTime
                        // (0.1 s by default).
                        jumpBufferTimer = pms.jumpBufferTime;
                    }
                }
                
                // The velocity is set again every held frame instead of decaying. With jumpForce
                // 12 and maxJumpButtonTime 0.15, the rise holds 12 units per second for up to 0.15
                // s before gravity takes over.
                if (userInput.Controls.Player.Jump.IsPressed())
                {
                    if (jumpPressedTimer > 0f && isDoubleJumping && !isOnWall)
                        rb.linearVelocityY = pms.doubleJumpForce;

                    else if (jumpPressedTimer > 0f && isWallJumping)
                        rb.linearVelocity = new Vector2(pms.wallJumpForce * FacingRightInt, pms.wallJumpForce);
                
                    else if (jumpPressedTimer > 0f && isJumping && !isOnWall)
                        rb.linearVelocityY = pms.jumpForce;
                    else if (isInWater && !pms.canSwim && underwaterJumpPressedTimer > 0f)
                    {
                        rb.linearVelocityY = pms.jumpForce;
                    }
                }
            }
            else
            {
                // With these cleared, holding the button again later does not resume the rise.
                isJumping = false;
                isDoubleJumping = false;
                isWallJumping = false;
            }
            
        }

        /// <summary>
        /// Sets gravity for the next physics step. It leaves gravity alone on walls, during dashes,
        /// while swimming and while floating, where Move and Dash set gravity or velocity
        /// themselves.
        /// </summary>
        private void AdjustGravityAndVerticalAcceleration()
        {
            if (isOnWall || (dashOrDodgeInProgressTimer > 0 && pms.canDash) || (isInWater && pms.canSwim) || isFloatingInWater)
                return;
            if (isInWater)
            {
                // Non-swimmers sink with buoyancy as gravity scale, which the stats allow to be
                // negative. Vertical speed is clamped either way to plus or minus
                // drownOrFloatSpeed.
                rb.gravityScale = pms.buoyancy;
                if (!pms.canSwim && Math.Abs(rb.linearVelocityY) < pms.jumpPeakVelocityThreshold)
                {
                    rb.gravityScale = pms.buoyancy * pms.jumpPeakGravityMultiplier;
                }
                rb.linearVelocityY = Mathf.Clamp(rb.linearVelocityY, -pms.drownOrFloatSpeed, pms.drownOrFloatSpeed);
            }
            else
            {
                // With the defaults 7, 0.8 and 1.2, gravity is 5.6 near the apex (|vy| under 0.1),
                // 8.4 while falling and 7 while rising.
                if (Math.Abs(rb.linearVelocityY) < pms.jumpPeakVelocityThreshold)
                    rb.gravityScale = pms.gravityScale * pms.jumpPeakGravityMultiplier;
                else if (rb.linearVelocityY < 0)
                    rb.gravityScale = pms.gravityScale * pms.fallGravityScaleMultiplier;
                else
                    rb.gravityScale = pms.gravityScale;
                // Applied after gravity is chosen; at maxFallSpeed 15 any faster fall is set back
                // to -15.
                if (rb.linearVelocityY <= -pms.maxFallSpeed)
                    rb.linearVelocityY = -pms.maxFallSpeed;
            }
        }

        private void Move()
        {
            //when dashing/dodging early return and move automatically
            if (dashOrDodgeInProgressTimer > 0 && pms.canDash)
                return;
            
            //vertical movement when floating in water
            movement = ignoreInputTimer > 0 ? Vector2.zero : userInput.moveInput;
            
            
            // At the surface, upward or zero vertical input is dropped and the bob takes over;
            // horizontal input still reaches the horizontal smoothing below.
            if (isFloatingInWater && movement.y >= 0f)
            {
                movement.y = 0f;
                FloatVerticalMovement();
            }
            else if (isFloatingInWater && movement.y < 0 || isInWater)
            {
                // Normalizing stops diagonal swimming from outrunning straight swimming: (1, 1)
                // becomes about (0.71, 0.71), and no input stays zero. Horizontal speed is still
                // handled below.
                movement = movement.normalized;
                AdjustVerticalWaterMovement();
            }
            else if (isOnWall &&
                     !(IsFacingRight && movement.x < 0 || !IsFacingRight && movement.x > 0))
            {
                movement.x = pms.maxSpeed * FacingRightInt;
                // This branch runs unless input points away from the wall; pushing away falls
                // through so the player can move off. With sticking, vertical input climbs at
                // wallClimbSpeed and no input holds still. Without it, the player slides at a
                // fixed wallSlideSpeed. Both paths skip horizontal smoothing.
                if (pms.canStickToWall)
                {
                    float verticalSpeed = movement.y * pms.wallClimbSpeed;
                    rb.gravityScale = 0f;
                    rb.linearVelocityY = Mathf.SmoothDamp(rb.linearVelocityY, verticalSpeed, ref _accelerationYLerping, pms.wallAccelerationTime);
                    return;
                }
                rb.linearVelocityY = -pms.wallSlideSpeed;
                return;
            }
            
            AdjustHorizontalMovementWithAccelerationTimes();
        }

        /// <summary>
        /// Picks a target speed and smoothing time from the situation, then eases velocity toward
        /// it with SmoothDamp, whose internal velocity lives in _accelerationXLerping.
        /// </summary>
        private void AdjustHorizontalMovementWithAccelerationTimes()
        {
            float accelerationTime;
            float speed = movement.x * pms.maxSpeed;
            // Any nonzero vertical velocity counts as airborne. In the air, input against the
            // current motion uses the shorter deceleration times, so a mid-air reversal brakes
            // first.
            bool isFallingOrJumping = Mathf.Abs(rb.linearVelocityY) > Mathf.Epsilon;
            
            //moving to a standstill
            if (movement.x == 0f || isFallingOrJumping && movement.x * rb.linearVelocityX < 0f)
            {
                if (isFloatingInWater || isInWater)
                {
                    accelerationTime = pms.swimDecelerationTime;
                    speed = movement.x * pms.swimSpeed;
                }
                else if (isGrounded)
                {
                    accelerationTime = pms.groundDecelerationTime;
                }
                else
                {
                    accelerationTime = pms.airDecelerationTime;
                    speed *= pms.airSpeedMultiplier;
                }
            }
            
            //accelerating to a speed (left/right)
            else
            {
                
                if (isFloatingInWater || isInWater)
                {
                    // In water the target uses swimSpeed instead of maxSpeed.
                    accelerationTime = pms.swimAccelerationTime;
                    speed = movement.x * pms.swimSpeed;
                }
                else if (isGrounded)
                {
                    accelerationTime = pms.groundAccelerationTime;
                }
                else
                {
                    // The airborne target is scaled: full input with maxSpeed 9 and
                    // airSpeedMultiplier 1.1 aims for 9.9.
                    accelerationTime = pms.airAccelerationTime;
                    speed *= pms.airSpeedMultiplier;
                }
            }
            
            rb.linearVelocityX =
                Mathf.SmoothDamp(rb.linearVelocityX, speed, ref _accelerationXLerping, accelerationTime);
        }

        /// <summary>
        /// Eases vertical velocity in water toward -buoyancy, plus swim input for swimmers, who
        /// also get zero gravity. With buoyancy 2, swimSpeed 5 and input y 0.71, the target is
        /// about 1.5 upward.
        /// </summary>
        private void AdjustVerticalWaterMovement()
        {
            float accelerationTime;
            float speed = -pms.buoyancy;
            if (pms.canSwim)
            {
                speed += movement.y * pms.swimSpeed;
                rb.gravityScale = 0f;
            }
            bool isFallingOrJumping = Mathf.Abs(rb.linearVelocityY) > Mathf.Epsilon;
            // Same braking rule as horizontal: no input, or input against the current vertical
            // motion, uses the deceleration time.
            if (movement.y == 0f || isFallingOrJumping && movement.y * rb.linearVelocityY < 0f)
            {
                accelerationTime = pms.swimDecelerationTime;
            }
            else
            {
                accelerationTime = pms.swimAccelerationTime;
            }
            
            rb.linearVelocityY =
                Mathf.SmoothDamp(rb.linearVelocityY, speed, ref _accelerationYLerping, accelerationTime);
        }

        /// <summary>
        /// Bobs between two point probes. Water at the upper point, half the probe vector above the
        /// center, sends the player up; no water at the center sends them down. Between the two,
        /// floatingUpwards keeps its last value, so the player oscillates at floatingYSpeed instead
        /// of jittering.
        /// </summary>
        private void FloatVerticalMovement()
        {
            rb.gravityScale = 0f;

            floatTopHit = Physics2D.Raycast(FloatDetectionCenter + FloatDetectionVector/2,
                Vector2.up, Mathf.Epsilon, pms.waterLayer);
            floatBottomHit = Physics2D.Raycast(FloatDetectionCenter,
                Vector2.down, Mathf.Epsilon, pms.waterLayer);

            if (floatTopHit.collider)
                floatingUpwards = true;
            else if (!floatBottomHit.collider)
                floatingUpwards = false;

            rb.linearVelocityY = floatingUpwards ? pms.floatingYSpeed : -pms.floatingYSpeed;
        }

        private void Turn()
        {
            // Rotating 180 degrees about Y mirrors the sprite and every child transform.
            transform.Rotate(0f, 180f, 0f);
            IsFacingRight = !IsFacingRight;
        }

        /// <summary>
        /// Swimmers in water are never grounded. While the full-size box cast hits ground within
        /// groundJumpDistance, coyoteTimer is refreshed every frame, so coyote time only starts
        /// counting once the player leaves the ground.
        /// </summary>
        private void CheckGround()
        {
            if (isInWater && pms.canSwim)
            {
                isGrounded = false;
                return;
            }
            
            groundHit = Physics2D.BoxCast(collider.bounds.center, collider.bounds.size, 0f, Vector2.down, pms.groundJumpDistance, pms.groundLayer);
            isGrounded = groundHit.collider;
            if (isGrounded)
            {
                ResetJumpFlagsAndTimers();
            }
        }

        private void CheckWall()
        {
            //only check if player can stick to wall and is not grounded
            if (isGrounded || (!pms.canClimb && !pms.canStickToWall) || isInWater || isFloatingInWater)
            {
                isOnWall = false;
                return;
            }
            
            // Casts toward the facing side, which TurnCheck keeps aligned with velocity.
            wallHit = Physics2D.BoxCast(collider.bounds.center, collider.bounds.size, 0,
                Vector2.right * FacingRightInt, pms.wallHoldDistance, pms.groundLayer);
            
            // Attaching needs motion into the wall above 0.05 units per second. Once attached, the
            // player stays on while the cast still hits, even at zero speed.
            isOnWall = wallHit.collider && (isOnWall
                      || (IsFacingRight && rb.linearVelocityX > 0.05f)
                      || (!IsFacingRight && rb.linearVelocityX < -0.05f));
            
            if (isOnWall)
            {
                // Refreshes wall coyote time instead of ground coyote time.
                ResetJumpFlagsAndTimers(false);
            }
        }

        /// <summary>
        /// Water within floatAirDistance below the probe center means contact. A player who can
        /// float counts as floating unless the point at the far end of the probe vector is also
        /// water, which means submerged.
        /// </summary>
        private void CheckWater()
        {
            waterHitBottom = Physics2D.Raycast(FloatDetectionCenter, Vector2.down, pms.floatAirDistance, pms.waterLayer);
            waterSurfaceHitTop = Physics2D.Raycast(FloatDetectionCenter + FloatDetectionVector, Vector2.up,
                Mathf.Epsilon, pms.waterLayer);

            if (waterHitBottom)
            {
                // Swimmers regain double jump and dash, and refresh ground coyote time, while in
                // water.
                if (pms.canSwim) ResetJumpFlagsAndTimers();
                if (!pms.canFloat)
                {
                    isFloatingInWater = false;
                    isInWater = true;
                }
                else
                {
                    if (waterSurfaceHitTop.collider)
                    {
                        isFloatingInWater = false;
                        isInWater = true;
                    }
                    else
                    {
                        isFloatingInWater = true;
                        isInWater = false;
                        ResetJumpFlagsAndTimers();
                    }
                }
            }
            else
            {
                // A held underwater jump still running as the player leaves the water becomes a
                // buffered jump, which Jump handles like a press later this frame.
                if (underwaterJumpPressedTimer > 0)
                {
                    underwaterJumpPressedTimer = 0;
                    bufferedJumpReady = true;
                }
                
                isInWater = false;
                isFloatingInWater = false;
            }
        }

        /// <summary>
        /// Each contact check calls this; forGround picks which coyote timer to refresh. A pending
        /// jumpBufferTimer becomes bufferedJumpReady, so a jump pressed shortly before contact
        /// fires on contact.
        /// </summary>
        private void ResetJumpFlagsAndTimers(bool forGround = true)
        {
            didDoubleJump = false;
            didDashOrDodge = false;
            
            if (forGround)
            {
                coyoteTimer = pms.coyoteTime;
            }
            else
            {
                coyoteWallTimer = pms.wallCoyoteTime;
            }
            
            //handle jump buffer
            if (jumpBufferTimer > 0)
            {
                jumpBufferTimer = 0;
                bufferedJumpReady = true;
            }
        }

        /// <summary>
        /// Runs after the actions in Update, so a timer set this frame loses its first deltaTime
        /// only at the end of the frame.
        /// </summary>
        private void CountTimers()
        {
            if (coyoteTimer > 0f)
                coyoteTimer -= Time.deltaTime;

            if (coyoteWallTimer > 0f)
                coyoteWallTimer -= Time.deltaTime;
            
            if (jumpPressedTimer > 0f)
                jumpPressedTimer -= Time.deltaTime;

            if (underwaterJumpPressedTimer > 0f)
                underwaterJumpPressedTimer -= Time.deltaTime;

            if (jumpBufferTimer > 0f)
                jumpBufferTimer -= Time.deltaTime;

            if (ignoreInputTimer > 0f)
                ignoreInputTimer -= Time.deltaTime;

            if (dashOrDodgeInProgressTimer > 0f)
                dashOrDodgeInProgressTimer -= Time.deltaTime;

            if (dashCooldownTimer > 0f)
                dashCooldownTimer -= Time.deltaTime;
        }
    }
}
