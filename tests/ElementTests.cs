/*
 * Checks that each Element maps to its own stats slot, that an undefined value gets None's slot,
 * and that changing the element takes effect on the next jump.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using Assets.Scripts.Player;
using Example;
using Xunit;
using static UnityEngine.InputSystem.Key;

namespace Tests
{
    public class ElementTests
    {
        [Fact]
        public void EachElementGetsTheSlotNamedLikeItAndAnyOtherValueGetsNone()
        {
            var elements = new Scene().Elements;
            var all = Enum.GetValues<Element>();
            foreach (var element in all)
            {
                string name = element.ToString();
                // The slot's name is the element's name with its first letter lowered, so FireAir
                // reads the field fireAir.
                var slot = typeof(AllPlayerMovementStates).GetField(char.ToLower(name[0]) + name[1..], BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Same(slot.GetValue(elements), elements.GetPlayerMovementStats(element));
            }
            // Expects 16 distinct stats objects across all Element values, so no two values share
            // a slot.
            Assert.Equal(16, all.Select(elements.GetPlayerMovementStats).Distinct().Count());
            // 16 is cast to Element and expected to fall back to None's stats.
            Assert.Same(elements.GetPlayerMovementStats(Element.None), elements.GetPlayerMovementStats((Element)16));
        }

        [Fact]
        public void SettingTheElementChangesTheLimitsAtOnce()
        {
            var scene = new Scene();
            scene.Elements.GetPlayerMovementStats(Element.FireAir).jumpForce = 20f;
            // The first frame wakes the behaviours before the element is changed.
            scene.Hold(1);
            scene.SetElement(Element.FireAir);
            scene.Hold(2, Space);
            // A speed of exactly 20 shows that the jump used FireAir's jumpForce.
            Assert.Equal(20f, scene.Body.linearVelocityY);
        }
    }
}
