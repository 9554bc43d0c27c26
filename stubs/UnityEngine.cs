// Stand-in for the Unity engine (UnityEngine), which can't be had here. It holds only the types and
// members that src/, CameraManager and the example call, written from what those callers need.
// EngineLoop is no Unity member: it is the engine's own frame loop, which the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }

    public class Object
    {
        internal bool destroyed;
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        /// <summary>Carried out at the end of the frame.</summary>
        public static void Destroy(Object o) => EngineLoop.pendingDestroys.Add(o);
        /// <summary>The host plays one scene and loads no other, so everything stays.</summary>
        public static void DontDestroyOnLoad(Object o) { }
    }

    public class GameObject(string name) : Object
    {
        public readonly string name = name;
        public int layer;
        public readonly Transform transform = new();
        internal readonly List<Component> components = [];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            EngineLoop.components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        private bool isEnabled = true;

        /// <summary>A woken behaviour gets OnEnable or OnDisable when this changes; a disabled one gets no Update.</summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (awoken) Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        /// <summary>Runs to the first yield at once, then one step each frame after Update.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                EngineLoop.coroutines.Add((this, routine, EngineLoop.frame));
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new();
    }

    public class Transform
    {
        public Vector3 position;
        internal Vector3 eulerAngles;

        public void Rotate(float x, float y, float z) =>
            eulerAngles = new((eulerAngles.x + x) % 360f, (eulerAngles.y + y) % 360f, (eulerAngles.z + z) % 360f);
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new(0f, 0f);
        public static Vector2 up => new(0f, 1f);
        public static Vector2 down => new(0f, -1f);
        public static Vector2 right => new(1f, 0f);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public override string ToString() => $"({x}, {y})";
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
        public static Vector2 operator *(float f, Vector2 v) => v * f;
        public static Vector2 operator /(Vector2 v, float f) => new(v.x / f, v.y / f);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 up => new(0f, 1f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Bounds(Vector3 center, Vector3 size);

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new() { value = value };
    }

    public static class Mathf
    {
        public const float Epsilon = float.Epsilon;
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);

        /// <summary>
        /// A critically damped spring solved exactly over one frame: it reaches the target in about
        /// smoothTime and stops there rather than passing it or leaving it.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float omega = 2f / Math.Max(smoothTime, 1e-4f), dt = Time.deltaTime, decay = MathF.Exp(-omega * dt);
            float offset = current - target, slope = currentVelocity + omega * offset;
            float next = (offset + slope * dt) * decay;
            currentVelocity = (currentVelocity - omega * slope * dt) * decay;
            if (next * offset > 0f)
                return target + next;
            currentVelocity = 0f;
            return target;
        }
    }

    public static class Time
    {
        /// <summary>Fixed, so that runs repeat exactly.</summary>
        public static float deltaTime => 1f / 60f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float gravityScale = 1f;
        public float linearVelocityX { get => linearVelocity.x; set => linearVelocity.x = value; }
        public float linearVelocityY { get => linearVelocity.y; set => linearVelocity.y = value; }
    }

    /// <summary>The box is the only shape here.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new(1f, 1f);
        public bool isTrigger;
        public Bounds bounds => new(transform.position, size);
    }

    public class BoxCollider2D : Collider2D { }

    public class SpriteRenderer : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        /// <summary>How far two colliders may overlap and still count as only touching.</summary>
        private const float Skin = 1e-4f;
        public static Vector2 gravity = new(0f, -9.81f);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
            Cast(origin, Vector2.zero, direction, distance, layerMask, true, null);

        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask) =>
            Cast(origin, size, direction, distance, layerMask, true, null);

        /// <summary>
        /// Sweeps a box (a point when size is zero) and gives the nearest collider on the mask's
        /// layers that it meets within distance; one it starts in, or touches ahead, is met at 0.
        /// </summary>
        internal static RaycastHit2D Cast(Vector2 origin, Vector2 size, Vector2 direction, float distance, int layerMask, bool triggers, Collider2D ignore)
        {
            var nearest = default(RaycastHit2D);
            foreach (var collider in EngineLoop.components.OfType<Collider2D>())
            {
                if (collider == ignore || (layerMask & 1 << collider.gameObject.layer) == 0 || collider.isTrigger && !triggers)
                    continue;
                var bounds = collider.bounds;
                float enter = 0f, exit = float.PositiveInfinity;
                if (Slab(bounds.center.x - origin.x, (bounds.size.x + size.x) / 2f, direction.x, ref enter, ref exit)
                    && Slab(bounds.center.y - origin.y, (bounds.size.y + size.y) / 2f, direction.y, ref enter, ref exit)
                    && enter <= exit && exit > Skin && enter <= distance && (!nearest || enter < nearest.distance))
                    nearest = new RaycastHit2D { collider = collider, distance = enter };
            }
            return nearest;
        }

        /// <summary>
        /// Narrows [enter, exit], the stretch of the way that lies within the collider grown by half
        /// the box, along one axis. Across the way they must overlap by more than Skin.
        /// </summary>
        private static bool Slab(float offset, float half, float direction, ref float enter, ref float exit)
        {
            if (direction == 0f)
                return Math.Abs(offset) < half - Skin;
            float side = half * Math.Sign(direction);
            enter = Math.Max(enter, (offset - side) / direction);
            exit = Math.Min(exit, (offset + side) / direction);
            return true;
        }
    }

    /// <summary>
    /// The engine's own frame loop, which no Unity member names. Each Frame calls Awake, then OnEnable,
    /// on the behaviours not yet awoken in the order they were made, runs the physics steps that the
    /// time owes, calls Update on the enabled ones, steps the coroutines and carries out pending Destroys.
    /// </summary>
    public static class EngineLoop
    {
        private const float FixedStep = 0.02f;
        internal static readonly List<Component> components = [];
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = [];
        internal static readonly List<Object> pendingDestroys = [];
        internal static int frame;
        private static double time, physicsTime;

        public static void Frame()
        {
            for (int i = 0; i < components.Count; i++)
                if (components[i] is MonoBehaviour { awoken: false } behaviour)
                {
                    behaviour.awoken = true;
                    behaviour.Send("Awake");
                    if (behaviour.enabled) behaviour.Send("OnEnable");
                }
            for (time += Time.deltaTime; physicsTime + FixedStep <= time + 1e-9; physicsTime += FixedStep)
                foreach (var body in components.OfType<Rigidbody2D>().ToList())
                    Step(body);
            foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                behaviour.Send("Update");
            foreach (var coroutine in coroutines.Where(c => c.frame < frame).ToList())
                if (!coroutine.owner || !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            foreach (var target in pendingDestroys.ToList())
                Remove(target);
            pendingDestroys.Clear();
            frame++;
        }

        /// <summary>Destroys everything at once, for a new scene.</summary>
        public static void Reset()
        {
            foreach (var component in components.ToList())
                Remove(component);
            coroutines.Clear();
            pendingDestroys.Clear();
            frame = 0;
            time = physicsTime = 0;
        }

        private static void Remove(Object target)
        {
            List<Component> doomed = target is GameObject gameObject ? gameObject.components : target is Component single ? [single] : [];
            foreach (var component in doomed)
                if (components.Remove(component))
                {
                    if (component is MonoBehaviour { awoken: true, enabled: true } behaviour)
                        behaviour.Send("OnDisable");
                    component.destroyed = true;
                }
            target.destroyed = true;
        }

        /// <summary>Gravity, then a move along x and one along y, each stopped by the first solid collider.</summary>
        private static void Step(Rigidbody2D body)
        {
            body.linearVelocity += Physics2D.gravity * body.gravityScale * FixedStep;
            var collider = body.GetComponent<Collider2D>();
            body.linearVelocityX = Move(body, collider, Vector2.right, body.linearVelocityX);
            body.linearVelocityY = Move(body, collider, Vector2.up, body.linearVelocityY);
        }

        /// <summary>Moves the body along an axis for one step; the speed is lost when it strikes.</summary>
        private static float Move(Rigidbody2D body, Collider2D collider, Vector2 axis, float speed)
        {
            var direction = axis * Math.Sign(speed);
            float distance = Math.Abs(speed) * FixedStep;
            var hit = collider ? Physics2D.Cast(collider.bounds.center, collider.bounds.size, direction, distance, ~0, false, collider) : default;
            body.transform.position += (Vector3)(direction * (hit ? hit.distance : distance));
            return hit ? 0f : speed;
        }
    }
}
