// Stand-in for Unity's Input System package (UnityEngine.InputSystem), which can't be had here: the
// actions, the keyboard and the state events that src/ and the example call, written from them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.InputSystem.LowLevel;

namespace UnityEngine.InputSystem
{
    public enum Key { Space, A, D, S, W, LeftShift }

    public enum InputActionType { Value, Button, PassThrough }

    public class Keyboard
    {
        internal Key[] held = [];
    }

    public class InputAction
    {
        public readonly string name;
        public readonly InputActionType type;
        /// <summary>Each binding's composite part ("Up", "Down", "Left", "Right"), or null for a plain one.</summary>
        private readonly List<(string part, Key key)> bindings = [];
        private Vector2 value, previous;

        public InputAction(string name = null, InputActionType type = InputActionType.Value, string binding = null)
        {
            this.name = name;
            this.type = type;
            if (binding != null)
                bindings.Add((null, KeyOf(binding)));
        }

        /// <summary>
        /// Fired when the value changes to one that is actuated, or on every change for a
        /// pass-through action.
        /// </summary>
        public event Action<CallbackContext> performed;

        /// <summary>The 2D vector composite is the only one stood in for.</summary>
        public CompositeSyntax AddCompositeBinding(string composite) => new(this);

        public void Enable() => InputSystem.enabledActions.Add(this);
        public void Disable() => InputSystem.enabledActions.Remove(this);

        public bool IsPressed() => value != Vector2.zero;
        public bool WasPressedThisFrame() => IsPressed() && previous == Vector2.zero;
        public bool WasReleasedThisFrame() => !IsPressed() && previous != Vector2.zero;

        /// <summary>A plain binding gives (1, 0) while its key is held; a 2D vector composite gives the normalized sum of its held parts.</summary>
        internal void Update(IEnumerable<Keyboard> keyboards)
        {
            float Held(string part) => bindings.Any(b => b.part == part && keyboards.Any(k => k.held.Contains(b.key))) ? 1f : 0f;
            previous = value;
            value = bindings.Any(b => b.part == null)
                ? new Vector2(Held(null), 0f)
                : new Vector2(Held("Right") - Held("Left"), Held("Up") - Held("Down")).normalized;
            if (value != previous && (type == InputActionType.PassThrough || IsPressed()))
                performed?.Invoke(new CallbackContext(value));
        }

        private static Key KeyOf(string path) => Enum.Parse<Key>(path[(path.IndexOf('/') + 1)..], true);

        public readonly struct CallbackContext(Vector2 value)
        {
            public T ReadValue<T>() => (T)(object)value;
        }

        public readonly struct CompositeSyntax(InputAction action)
        {
            public CompositeSyntax With(string part, string path)
            {
                action.bindings.Add((part, KeyOf(path)));
                return this;
            }
        }
    }

    public static class InputSystem
    {
        internal static readonly HashSet<InputAction> enabledActions = [];
        private static readonly List<Keyboard> keyboards = [];
        private static readonly Queue<(Keyboard keyboard, KeyboardState state)> events = new();

        public static T AddDevice<T>() where T : Keyboard, new()
        {
            var keyboard = new T();
            keyboards.Add(keyboard);
            return keyboard;
        }

        public static void QueueStateEvent(Keyboard keyboard, KeyboardState state) => events.Enqueue((keyboard, state));

        /// <summary>Applies the queued states, then updates every enabled action against them.</summary>
        public static void Update()
        {
            while (events.TryDequeue(out var e))
                e.keyboard.held = e.state.keys;
            foreach (var action in enabledActions.ToList())
                action.Update(keyboards);
        }
    }
}

namespace UnityEngine.InputSystem.LowLevel
{
    public readonly struct KeyboardState(params Key[] pressed)
    {
        internal readonly Key[] keys = pressed;
    }
}
