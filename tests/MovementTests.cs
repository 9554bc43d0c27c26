/*
 * Drives the player controller through a Scene one frame at a time with keys held, and checks the
 * body's velocity, gravity scale, position and facing. Each test builds a fresh Scene and may
 * change Stats first. It then alternates Hold calls with assertions, so the order and frame counts
 * of those calls decide which state gets checked. The Play extensions HoldUntil and Peak wrap Hold
 * to wait for a condition or to track the highest point. The tests rely on a level with a wall
 * reached by running right, and a ledge and water reached by running left.
 */
using System;
using Example;
using Xunit;
using static UnityEngine.InputSystem.Key;

namespace Tests
{
    public class MovementTests
    {
        [Fact]
        public void RunsAtGroundAndAirSpeedAndTurnsWithTheSpeed()
        {
            var scene = new Scene();
            // Twenty-five frames of D bring the player to the ground run speed of 9.
            scene.Hold(25, D);
            Assert.Equal(9f, scene.Body.linearVelocityX, 1);
            Assert.True(scene.Player.IsFacingRight);
            // With Space held the player leaves the ground, so the speed checked is the air speed,
            // 9.9 to the left, and facing follows the sign of the velocity.
            scene.Hold(30, A, Space);
            Assert.Equal(-9.9f, scene.Body.linearVelocityX, 1);
            Assert.False(scene.Player.IsFacingRight);
            // With no keys held for 60 frames, the horizontal speed decays to zero within three
            // decimals.
            scene.Hold(60);
            Assert.Equal(0f, scene.Body.linearVelocityX, 3);
        }

        [Fact]
        public void JumpGrowsWithTheHold()
        {
            var tap = new Scene();
            // A one-frame tap followed by release, against Space held through all 60 frames, must
            // peak more than one unit lower.
            tap.Hold(1, Space);
            float tapPeak = tap.Peak(60);
            var hold = new Scene();
            float holdPeak = hold.Peak(60, Space);
            Assert.True(holdPeak > tapPeak + 1f, $"{holdPeak} against {tapPeak}");
        }

        [Fact]
        public void CoyoteTimeAllowsAGroundJumpJustOffTheLedge()
        {
            // With 0.1 coyote time, a press just off the ledge still counts as a ground jump at
            // 12. With 0 it is spent as the air jump, which launches at 16, as the double-jump
            // test shows.
            foreach (var (coyoteTime, launch) in new[] { (0.1f, 12f), (0f, 16f) })
            {
                var scene = new Scene();
                scene.Stats.coyoteTime = coyoteTime;
                // Walks left until the first falling frame, which is just off the ledge.
                scene.HoldUntil(() => scene.Body.linearVelocityY < 0f, A);
                scene.Hold(1, A, Space);
                Assert.Equal(launch, scene.Body.linearVelocityY);
            }
        }

        [Fact]
        public void AJumpPressedJustBeforeLandingFiresOnLanding()
        {
            var scene = new Scene();
            // With the air jump off, the early press cannot be used in the air, so it can only
            // fire on landing.
            scene.Stats.canDoubleJump = false;
            scene.Hold(10, Space);
            // Waits until the player is falling and below 1.2, close to the ground.
            scene.HoldUntil(() => scene.Body.linearVelocityY < 0f && scene.Position.y < 1.2f);
            scene.Hold(1, Space);
            // The press does nothing while still in the air, yet within 8 frames the player rises
            // again.
            Assert.True(scene.Body.linearVelocityY < 0f);
            scene.Hold(8);
            Assert.True(scene.Body.linearVelocityY > 0f);
        }

        [Fact]
        public void DoubleJumpsOnceInTheAirUntilTheGroundRefreshesIt()
        {
            var scene = new Scene();
            // Runs twice to show that landing restores the air jump.
            for (int landing = 0; landing < 2; landing++)
            {
                scene.Hold(10, Space);
                scene.Hold(5);
                // Pressed after 5 released frames, this is the air jump at 16.
                scene.Hold(1, Space);
                Assert.Equal(16f, scene.Body.linearVelocityY);
                scene.Hold(5);
                // A third press gives nothing: the velocity is no longer the 16 of a fresh jump
                // and drops below 10.
                scene.Hold(1, Space);
                Assert.True(scene.Body.linearVelocityY < 10f);
                // Ninety frames are enough to land before the next round.
                scene.Hold(90);
            }
        }

        /// <summary>Runs to the wall and jumps into it until latched.</summary>
        private static Scene OnWall()
        {
            var scene = new Scene();
            scene.Hold(30, D);
            // Jumps while pushing into the wall, then keeps pushing so the player latches.
            scene.Hold(10, D, Space);
            scene.Hold(10, D);
            return scene;
        }

        [Fact]
        public void ClingsToTheWallClimbsAndJumpsAwayFromIt()
        {
            var scene = OnWall();
            // With no keys held, the latch keeps gravity at 0 and the height steady to one
            // decimal.
            scene.Hold(30);
            float height = scene.Position.y;
            scene.Hold(30);
            Assert.Equal(0f, scene.Body.gravityScale);
            Assert.Equal(height, scene.Position.y, 1);
            // W climbs at 3 and S slides at -3.
            scene.Hold(60, W);
            Assert.Equal(3f, scene.Body.linearVelocityY, 1);
            scene.Hold(60, S);
            Assert.Equal(-3f, scene.Body.linearVelocityY, 1);

            // Jumping while pushing D toward the wall launches away at (-12, 12) and turns the
            // player left.
            scene.Hold(1, D, Space);
            Assert.Equal((-12f, 12f), (scene.Body.linearVelocityX, scene.Body.linearVelocityY));
            Assert.False(scene.Player.IsFacingRight);
            // Holding D for ten more frames does not bring the player back toward the wall.
            scene.Hold(10, D, Space);
            Assert.True(scene.Body.linearVelocityX <= 0f, "input is ignored after a wall jump");
        }

        [Fact]
        public void SlidesDownTheWallWhenItCannotStickAndWallJumpsJustAfterLeavingIt()
        {
            var scene = OnWall();
            // Without sticking, the player slides down the wall at -3 instead of holding.
            scene.Stats.canStickToWall = false;
            scene.Hold(5);
            Assert.Equal(-3f, scene.Body.linearVelocityY);

            scene.Stats.canStickToWall = true;
            scene.Hold(5);
            // Pressing A turns the player away from the wall. The jump on the next frame still
            // counts as a wall jump.
            scene.HoldUntil(() => !scene.Player.IsFacingRight, A);
            scene.Hold(1, A, Space);
            Assert.Equal((-12f, 12f), (scene.Body.linearVelocityX, scene.Body.linearVelocityY));
        }

        [Fact]
        public void DashesAlongTheInputOrTheFacingAndAwayFromAWall()
        {
            var unturned = new Scene();
            // An idle frame first, then a dash with no direction goes along the facing, which is
            // left at the start.
            unturned.Hold(1);
            unturned.Hold(1, LeftShift);
            Assert.Equal(-15f, unturned.Body.linearVelocityX);

            var diagonal = new Scene();
            diagonal.Hold(5, D);
            // D plus W dashes diagonally at length 15, so each part is 15·√0.5 ≈ 10.607. Gravity
            // is off while dashing.
            diagonal.Hold(1, D, W, LeftShift);
            Assert.Equal(15f * MathF.Sqrt(0.5f), diagonal.Body.linearVelocityY, 3);
            Assert.Equal(0f, diagonal.Body.gravityScale);

            var level = new Scene();
            // Without eight directions, the dash keeps the diagonal's x speed but its y is 0.
            level.Stats.canDashInEightDirections = false;
            level.Hold(5, D);
            level.Hold(1, D, W, LeftShift);
            Assert.Equal(diagonal.Body.linearVelocityX, level.Body.linearVelocityX, 3);
            Assert.Equal(0f, level.Body.linearVelocityY);

            var wall = OnWall();
            // With no input, a dash from the wall goes away from it.
            wall.Hold(1, LeftShift);
            Assert.Equal(-15f, wall.Body.linearVelocityX);
        }

        [Fact]
        public void DashesOncePerTouchOfGroundAndADodgeOnlyBlocksJumping()
        {
            var scene = new Scene();
            scene.Hold(10, Space);
            scene.Hold(1, W, LeftShift);
            scene.Hold(35);
            // Thirty-five frames later the player is still airborne, and the second dash gives no
            // 15.
            scene.Hold(1, W, LeftShift);
            Assert.NotEqual(15f, scene.Body.linearVelocityY);
            // Waits for a vertical speed of exactly 0, i.e. landing, after which the dash is
            // available again.
            scene.HoldUntil(() => scene.Body.linearVelocityY == 0f);
            scene.Hold(1, W, LeftShift);
            Assert.Equal(15f, scene.Body.linearVelocityY);

            var dodge = new Scene();
            // With dashing off, Shift dodges. A jump on the next frame is blocked, but one made 30
            // frames later gives 12.
            dodge.Stats.canDash = false;
            dodge.Hold(1);
            dodge.Hold(1, LeftShift);
            dodge.Hold(1, Space);
            Assert.Equal(0f, dodge.Body.linearVelocityY);
            dodge.Hold(30);
            dodge.Hold(1, Space);
            Assert.Equal(12f, dodge.Body.linearVelocityY);
        }

        [Fact]
        public void FloatsAndBobsAtTheSurfaceAndDivesWithS()
        {
            var scene = new Scene();
            // After walking left into the water and settling, the player rests just below the
            // surface and bobs at 0.5.
            scene.Hold(40, A);
            scene.Hold(60);
            Assert.InRange(scene.Position.y, -0.3f, 0f);
            Assert.Equal(0.5f, Math.Abs(scene.Body.linearVelocityY));
            scene.Hold(20, S);
            Assert.True(scene.Position.y < -1f);
        }

        [Fact]
        public void SwimsWithoutGravityAndDashesSlowerInWater()
        {
            var scene = new Scene();
            // Without floating, the player swims. Gravity is 0, depth holds steady, swim speed is
            // 5, Space gives no jump, and a dash reaches 10 instead of 15.
            scene.Stats.canFloat = false;
            scene.Hold(40, A);
            scene.Hold(30);
            Assert.Equal(0f, scene.Body.gravityScale);
            float depth = scene.Position.y;
            scene.Hold(30);
            Assert.Equal(depth, scene.Position.y, 2);
            scene.Hold(20, A);
            Assert.Equal(-5f, scene.Body.linearVelocityX, 1);
            scene.Hold(60, S);
            scene.Hold(1, S, Space);
            Assert.True(scene.Body.linearVelocityY <= 0f, "a swimmer does not jump in water");

            scene.Hold(1, A, LeftShift);
            Assert.Equal(-10f, scene.Body.linearVelocityX);
        }

        [Fact]
        public void ANonSwimmerSinksSlowlyAndJumpsOutOfTheWater()
        {
            var scene = new Scene();
            scene.Stats.canSwim = false;
            scene.Stats.canFloat = false;
            // A non-swimmer gets the buoyancy as its gravity scale and sinks at 5, yet can still
            // jump above 1.
            scene.Stats.buoyancy = 6f;
            scene.Hold(40, A);
            scene.Hold(15);
            Assert.Equal(6f, scene.Body.gravityScale);
            Assert.Equal(-5f, scene.Body.linearVelocityY);
            scene.Hold(60);
            Assert.True(scene.Peak(90, Space) > 1f);
        }

        [Fact]
        public void GravityIsLighterAtRestHeavierFallingAndTheFallIsCapped()
        {
            var scene = new Scene();
            // A strong jump gives a fall long enough to reach the cap.
            scene.Stats.jumpForce = 30f;
            scene.Hold(1);
            // At rest gravity is 7 × 0.8 = 5.6. Rising it is 7, and falling faster than 1 it is 7
            // × 1.2 = 8.4. By height 2 the fall is capped at -15.
            Assert.Equal(7f * 0.8f, scene.Body.gravityScale);
            scene.Hold(5, Space);
            Assert.Equal(7f, scene.Body.gravityScale);
            scene.HoldUntil(() => scene.Body.linearVelocityY < -1f);
            Assert.Equal(7f * 1.2f, scene.Body.gravityScale);
            scene.HoldUntil(() => scene.Position.y < 2f);
            Assert.Equal(-15f, scene.Body.linearVelocityY);
        }

        [Fact]
        public void StandingAgainstTheWallIsGroundedNotOnTheWall()
        {
            var scene = new Scene();
            // Running into the wall for 60 frames does not latch, since gravity stays on, and the
            // jump is a ground jump at 12.
            scene.Hold(60, D);
            Assert.NotEqual(0f, scene.Body.gravityScale);
            scene.Hold(1, D, Space);
            Assert.Equal(12f, scene.Body.linearVelocityY);
        }
    }
}
