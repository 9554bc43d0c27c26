using System;
using Example;
using UnityEngine.InputSystem;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Play
    {
        /// <summary>Holds the keys, a frame at a time, until done holds; fails after five seconds.</summary>
        public static void HoldUntil(this Scene scene, Func<bool> done, params Key[] keys)
        {
            for (int frame = 0; !done(); frame++)
            {
                Assert.True(frame < 300, "never happened");
                scene.Hold(1, keys);
            }
        }

        /// <summary>The highest the player gets in the given frames.</summary>
        public static float Peak(this Scene scene, int frames, params Key[] keys)
        {
            float peak = scene.Position.y;
            for (int frame = 0; frame < frames; frame++)
            {
                scene.Hold(1, keys);
                peak = Math.Max(peak, scene.Position.y);
            }
            return peak;
        }
    }
}
