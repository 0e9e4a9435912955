/*
 * Drives a networked physics mover along a looping path around its starting pose. Start records
 * the rigidbody's pose and registers this component as the mover's controller, after which the
 * mover calls UpdateMovement with a time step to get each goal pose.
 */
using UnityEngine;
using KinematicCharacterControllerNetworked;

public class ExampleMoverPlatform : MonoBehaviour, IMoverController
{
    /// <summary>
    /// Range [0, infinity].
    /// </summary>
    public float rotationSpeed = 1.0f;
    /// <summary>
    /// Range [0, infinity].
    /// </summary>
    public float radius = 5;
    /// <summary>
    /// Range [0, infinity].
    /// </summary>
    public float height = 10;
    public PhysicsMoverNetworked Mover;

    float _currentAngle = 0f;
    Vector3 _originalPosition;
    Quaternion _originalRotation;

    void Start()
    {
        // Remember start position for animation
        _originalPosition = Mover.Rigidbody.position;
        _originalRotation = Mover.Rigidbody.rotation;

        Mover.MoverController = this;
    }

    public void UpdateMovement(out Vector3 goalPosition, out Quaternion goalRotation, float deltaTime)
    {
        // The angle grows without bound; x and z trace a circle of the given radius while y swings
        // between plus and minus height in step with z.
        _currentAngle += rotationSpeed * deltaTime;
        float x = Mathf.Cos(_currentAngle) * radius;
        float y = Mathf.Sin(_currentAngle) * height;
        float z = Mathf.Sin(_currentAngle) * radius;
        goalPosition = _originalPosition + new Vector3(x, y, z);

        float angle = Mathf.Atan2(y, x) * Mathf.Rad2Deg;
        goalRotation = Quaternion.Euler(0, angle, 0) * _originalRotation;
    }
}
