/*
 * Eases the camera's vertical damping while the player falls fast, so the camera keeps up with a
 * long fall, and back to its normal value afterwards. PlayerMovement decides when.
 */
using System.Collections;
using Unity.Cinemachine;
using UnityEngine;

namespace Assets.Scripts
{
    public class CameraManager : MonoBehaviour
    {
        public static CameraManager instance;

        [SerializeField] private CinemachinePositionComposer positionComposer;
        [SerializeField] private float fallYDamping = 0.25f;
        [SerializeField] private float yDampingLerpTime = 0.35f;
        /// <summary>
        /// A vertical speed below this counts as a fast fall. It must stay above minus the stats'
        /// maxFallSpeed, because PlayerMovement caps the fall at exactly that before it compares.
        /// </summary>
        public float fallSpeedDampingChangeThreshold = -10f;

        public bool IsLerpingYDamping { get; private set; }
        public bool LerpedFromPlayerFalling { get; set; }

        private float normalYDamping;

        private void Awake()
        {
            instance = this;
            normalYDamping = positionComposer.Damping.y;
        }

        public void LerpYDamping(bool isPlayerFalling)
        {
            StartCoroutine(LerpYDampingOverTime(isPlayerFalling));
        }

        private IEnumerator LerpYDampingOverTime(bool isPlayerFalling)
        {
            IsLerpingYDamping = true;
            if (isPlayerFalling)
                LerpedFromPlayerFalling = true;

            float startDamping = positionComposer.Damping.y;
            float endDamping = isPlayerFalling ? fallYDamping : normalYDamping;
            float elapsedTime = 0f;
            while (elapsedTime < yDampingLerpTime)
            {
                elapsedTime += Time.deltaTime;
                positionComposer.Damping.y = Mathf.Lerp(startDamping, endDamping, elapsedTime / yDampingLerpTime);
                yield return null;
            }

            IsLerpingYDamping = false;
        }
    }
}
