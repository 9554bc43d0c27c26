/*
 * Checks that the first UserInput made keeps the instance, that it follows the keys only while
 * enabled, and that after it is destroyed its input stays at zero.
 */
using Assets.Scripts;
using Example;
using UnityEngine;
using Xunit;
using static UnityEngine.InputSystem.Key;

namespace Tests
{
    public class InputTests
    {
        [Fact]
        public void OneUserInputFollowsTheKeysUntilDestroyed()
        {
            var scene = new Scene();
            var second = new GameObject("Second input").AddComponent<UserInput>();
            scene.Hold(1);
            Assert.Same(scene.Input, UserInput.Instance);
            // The second one is destroyed during that frame, so its bool conversion is false.
            Assert.False((bool)second);

            scene.Hold(1, D);
            Assert.Equal(new Vector2(1f, 0f), scene.Input.moveInput);
            // The destroyed one never receives the held key.
            Assert.Equal(Vector2.zero, second.moveInput);
            scene.Hold(1);
            // Releasing D gives zero, because Movement is pass-through and performs on release as
            // well.
            Assert.Equal(Vector2.zero, scene.Input.moveInput);

            scene.Input.enabled = false;
            scene.Hold(1, D);
            // While disabled, the input ignores D.
            Assert.Equal(Vector2.zero, scene.Input.moveInput);
            // Checks that a high jump's fall eases the camera's vertical damping to the fall
            // value, starts no further easing while the fall stays fast, and eases it back after
            // landing.
            scene.Input.enabled = true;
            scene.Hold(1, D);
            Assert.Equal(new Vector2(1f, 0f), scene.Input.moveInput);
            // Releases D before the destroy.
            scene.Hold(1);

            Object.Destroy(scene.Input.gameObject);
            scene.Hold(1);
            scene.Hold(1, D);
            // After the destroy, holding D no longer reaches moveInput.
            Assert.Equal(Vector2.zero, scene.Input.moveInput);
        }
    }
}
