/*
 * The project's input actions, as the class generated from its actions asset gives them: one Player
 * map with Movement (W/A/S/D), Jump (Space) and Dash (Left Shift).
 */
using UnityEngine.InputSystem;

namespace Assets.Scripts
{
    public class Controls
    {
        public readonly PlayerActions Player = new PlayerActions();

        public void Enable()
        {
            Player.Movement.Enable();
            Player.Jump.Enable();
            Player.Dash.Enable();
        }

        public void Disable()
        {
            Player.Movement.Disable();
            Player.Jump.Disable();
            Player.Dash.Disable();
        }

        public class PlayerActions
        {
            /// <summary>
            /// Pass-through, so releasing the keys performs a zero too and moveInput, which only
            /// listens to performed, returns to zero.
            /// </summary>
            public readonly InputAction Movement = new InputAction("Movement", InputActionType.PassThrough);
            public readonly InputAction Jump = new InputAction("Jump", InputActionType.Button, "<Keyboard>/space");
            public readonly InputAction Dash = new InputAction("Dash", InputActionType.Button, "<Keyboard>/leftShift");

            public PlayerActions()
            {
                Movement.AddCompositeBinding("2DVector")
                    .With("Up", "<Keyboard>/w")
                    .With("Down", "<Keyboard>/s")
                    .With("Left", "<Keyboard>/a")
                    .With("Right", "<Keyboard>/d");
            }
        }
    }
}
