/*
 * Keeps a single instance alive across scene loads, reachable through the static Instance. It
 * copies each performed Movement value into moveInput for other code to poll.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;

namespace Assets.Scripts {
    public class UserInput : MonoBehaviour
    {
        public static UserInput Instance;

        [HideInInspector] public Controls Controls;
        [HideInInspector] public Vector2 moveInput;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
            Controls = new Controls();
            // The handler reads the action as a Vector2, and moveInput holds the last performed
            // value until the next one arrives.
            Controls.Player.Movement.performed += ctx =>
            {
                moveInput = ctx.ReadValue<Vector2>();
            };
            Controls.Enable();
        }
        private void OnEnable()
        {
            Controls.Enable();
        }

        private void OnDisable()
        {
            Controls.Disable();
        }
    }
}
