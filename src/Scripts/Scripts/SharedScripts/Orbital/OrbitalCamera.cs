/*
 * Feeds mouse look and scroll-wheel zoom to a character camera every LateUpdate, but only after
 * SetOrbital has enabled it and handed over a transform to follow. It expects an
 * ExampleCharacterCamera on the same object, clears that camera's ignored colliders in Awake, and
 * registers itself as the static Instance, with the last Awake winning.
 */
using UnityEngine;
using KinematicCharacterController.Examples;

public class OrbitalCamera : MonoBehaviour
{
    public static OrbitalCamera Instance;

    private const string MouseXInput = "Mouse X";
    private const string MouseYInput = "Mouse Y";
    private const string MouseScrollInput = "Mouse ScrollWheel";

    [SerializeField] private string MouseXInputMobile;
    [SerializeField] private string MouseYInputMobile;
    [SerializeField] private string ScrollMobilePlus;
    [SerializeField] private string ScrollMobileMinus;

    public bool NeedOrbital { get; private set; }

    private Vector3 m_vectorLook;
    private ExampleCharacterCamera _characterCamera;
    public void Awake()
    {
        Instance = this;

        _characterCamera = GetComponent<ExampleCharacterCamera>();
        _characterCamera.IgnoredColliders.Clear();
    }

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so the camera sees position changes made
    /// there in the same frame.
    /// </summary>
    private void LateUpdate()
    {
        if (NeedOrbital)
        {
            HandleCameraInput();
        }
    }

    private void HandleCameraInput()
    {
        bool useMobileInput = false;
    
        if (!useMobileInput)
        {

            float y = Input.GetAxisRaw(MouseYInput);
            float x = Input.GetAxisRaw(MouseXInput);

            Vector3 look = new Vector3(x, y, 0);
            // Negated so that scrolling the wheel forward passes a negative zoom value to the
            // camera.
            float scrollInput = -Input.GetAxis(MouseScrollInput);

            m_vectorLook = look;
            _characterCamera.UpdateWithInput(Time.deltaTime, scrollInput, look);
        }
        else
        {
            float x = SimpleInput.GetAxis(MouseXInputMobile);
            float y = SimpleInput.GetAxis(MouseYInputMobile);


            Vector3 look = new Vector3(x, y, 0);
            float scrollInput = -SimpleInput.GetAxisRaw(MouseScrollInput);

            if (SimpleInput.GetButtonDown(ScrollMobilePlus))
            {
                scrollInput = -0.07f;
            }
            else if (SimpleInput.GetButtonDown(ScrollMobileMinus))
            {
                scrollInput = 0.07f;
            }
            scrollInput = 0f;

            _characterCamera.UpdateWithInput(Time.deltaTime, scrollInput, look);
        }


    }

    public void SetOrbital(bool value, Transform followTransform)
    {
        NeedOrbital = value;
        // Disabling keeps the previous follow target and only enabling replaces it, so
        // followTransform may be null when value is false.
        if (value)
        {
            _characterCamera.SetFollowTransform(followTransform);
        }
    }
}
