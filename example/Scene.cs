// The host's part, which the engine and its editor would play: the scene, with the values that the
// Inspector would hold, and the keyboard and frames that drive it.
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using Assets.Scripts.Player;
using Unity.Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;

namespace Example
{
    /// <summary>
    /// A floor whose top is at y 0; a wall 20 high whose left side is at x 4; left of the player, a
    /// pool from x -10 to -4 with a solid bottom and water 3 deep up to the floor's level. The
    /// player, a 1 by 1 box, stands on the floor at (0, 0.5).
    /// </summary>
    public class Scene
    {
        public const int WaterLayer = 4, GroundLayer = 6;
        public static readonly Keyboard Keyboard = InputSystem.AddDevice<Keyboard>();

        public readonly AllPlayerMovementStates Elements = ScriptableObject.CreateInstance<AllPlayerMovementStates>();
        public readonly UserInput Input;
        public readonly CinemachinePositionComposer Composer;
        public readonly CameraManager Camera;
        public readonly PlayerMovement Player;
        public readonly Rigidbody2D Body;
        public int Frame;

        public Scene()
        {
            EngineLoop.Reset();
            // A new play starts without the last one's instance, as when the engine reloads scripts.
            UserInput.Instance = null;
            Box("Floor left", GroundLayer, new Vector2(-15f, -2f), new Vector2(10f, 4f));
            Box("Floor right", GroundLayer, new Vector2(8f, -2f), new Vector2(24f, 4f));
            Box("Pool bottom", GroundLayer, new Vector2(-7f, -3.5f), new Vector2(6f, 1f));
            Box("Water", WaterLayer, new Vector2(-7f, -1.5f), new Vector2(6f, 3f)).isTrigger = true;
            Box("Wall", GroundLayer, new Vector2(4.5f, 10f), new Vector2(1f, 20f));

            // The PlayerElements asset: each slot holds its own stats, with the class defaults.
            foreach (var slot in typeof(AllPlayerMovementStates).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                         .Where(field => field.FieldType == typeof(PlayerMovementStats)))
            {
                var stats = ScriptableObject.CreateInstance<PlayerMovementStats>();
                stats.groundLayer = 1 << GroundLayer;
                stats.waterLayer = 1 << WaterLayer;
                slot.SetValue(Elements, stats);
            }

            Input = new GameObject("Input").AddComponent<UserInput>();
            var camera = new GameObject("Camera");
            Composer = camera.AddComponent<CinemachinePositionComposer>();
            Composer.Damping = new Vector3(1f, 1f, 1f);
            Camera = camera.AddComponent<CameraManager>();
            Serialize(Camera, "positionComposer", Composer);

            var player = new GameObject("Player");
            player.transform.position = new Vector3(0f, 0.5f, 0f);
            Body = player.AddComponent<Rigidbody2D>();
            player.AddComponent<BoxCollider2D>();
            player.AddComponent<SpriteRenderer>();
            Player = player.AddComponent<PlayerMovement>();
            Serialize(Player, "allPlayerMovementsStates", Elements);
        }

        /// <summary>The stats of the player's current element.</summary>
        public PlayerMovementStats Stats => Elements.GetPlayerMovementStats(Player.PlayerElement);

        public Vector3 Position => Player.transform.position;

        /// <summary>Sets the player's element as the Inspector does.</summary>
        public void SetElement(Element element) => Serialize(Player, "playerElement", element);

        /// <summary>Holds the keys for the given number of frames.</summary>
        public void Hold(int frames, params Key[] keys)
        {
            for (int i = 0; i < frames; i++, Frame++)
            {
                InputSystem.QueueStateEvent(Keyboard, new KeyboardState(keys));
                InputSystem.Update();
                EngineLoop.Frame();
            }
        }

        private static void Serialize(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        private static Collider2D Box(string name, int layer, Vector2 center, Vector2 size)
        {
            var box = new GameObject(name) { layer = layer };
            box.transform.position = center;
            var collider = box.AddComponent<BoxCollider2D>();
            collider.size = size;
            return collider;
        }
    }
}
