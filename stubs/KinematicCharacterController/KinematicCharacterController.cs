// Stand-in for Kinematic Character Controller: orbit camera, character motor, platform mover.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace KinematicCharacterController.Examples
{
    public class ExampleCharacterCamera : MonoBehaviour
    {
        public List<Collider> IgnoredColliders = new();
        public float TargetDistance = 6f;
        public float ZoomSpeed = 5f;
        private Transform _followTransform;
        private float _yaw;
        private float _pitch;

        public void SetFollowTransform(Transform followTransform) => _followTransform = followTransform;

        /// <summary>
        /// Applies input at once, with no smoothing, distance clamp or obstruction check, unlike
        /// the package's example camera.
        /// </summary>
        public void UpdateWithInput(float deltaTime, float zoomInput, Vector3 rotationInput)
        {
            _yaw += rotationInput.x;
            _pitch -= rotationInput.y;
            TargetDistance += zoomInput * ZoomSpeed;
            transform.rotation = Quaternion.Euler(_pitch, _yaw, 0f);
            float yaw = _yaw * Mathf.Deg2Rad, pitch = _pitch * Mathf.Deg2Rad;
            Vector3 forward = new Vector3(Mathf.Sin(yaw) * Mathf.Cos(pitch), -Mathf.Sin(pitch), Mathf.Cos(yaw) * Mathf.Cos(pitch));
            transform.position = _followTransform.position - forward * TargetDistance;
        }
    }
}

namespace KinematicCharacterControllerNetworked
{
    public interface IMoverController
    {
        void UpdateMovement(out Vector3 goalPosition, out Quaternion goalRotation, float deltaTime);
    }

    public class PhysicsMoverNetworked : MonoBehaviour
    {
        public Rigidbody Rigidbody;
        public IMoverController MoverController;

        private void Update()
        {
            if (MoverController == null) return;
            MoverController.UpdateMovement(out Vector3 goalPosition, out Quaternion goalRotation, Time.deltaTime);
            Rigidbody.position = goalPosition;
            Rigidbody.rotation = goalRotation;
        }
    }

    public struct CharacterGroundingReport
    {
        public bool IsStableOnGround;
    }

    public class KinematicCharacterMotor
    {
        public CharacterGroundingReport GroundingStatus;
        public Vector3 Velocity;
    }

    public class ExampleCharacterControllerNetworked : MonoBehaviour
    {
        public KinematicCharacterMotor Motor = new();
        public float MaxStableMoveSpeed = 10f;
        public event Action JumpEvent;

        public void Jump() => JumpEvent?.Invoke();
    }
}
