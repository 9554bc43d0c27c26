using Example;
using Xunit;
using static UnityEngine.InputSystem.Key;

namespace Tests
{
    public class CameraTests
    {
        [Fact]
        public void AFastFallEasesTheDampingOnceAndLandingEasesItBack()
        {
            var scene = new Scene();
            // A jump force of 30 lifts the player high enough that the fall passes CameraManager's
            // default threshold of -10.
            scene.Stats.jumpForce = 30f;
            scene.Hold(10, Space);
            scene.HoldUntil(() => scene.Camera.IsLerpingYDamping && scene.Camera.LerpedFromPlayerFalling);
            scene.HoldUntil(() => !scene.Camera.IsLerpingYDamping);
            // 0.25 is CameraManager's default fallYDamping.
            Assert.Equal(0.25f, scene.Composer.Damping.y);
            for (int frame = 0; frame < 10; frame++)
            {
                // While the fall stays faster than -10, no new easing starts.
                Assert.True(scene.Body.linearVelocityY < -10f);
                scene.Hold(1);
                Assert.False(scene.Camera.IsLerpingYDamping);
            }

            scene.Hold(60);
            // Back on the floor, the 1-high box's centre sits at 0.5, and damping returns to 1,
            // the value the scene gave the composer before Awake recorded it as normal.
            Assert.Equal(0.5f, scene.Position.y, 3);
            Assert.Equal(1f, scene.Composer.Damping.y);
        }
    }
}
