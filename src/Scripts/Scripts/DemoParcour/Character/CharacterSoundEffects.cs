/*
 * Plays footstep and jump sounds for a networked kinematic character. Each frame Update checks
 * whether the motor stands on stable ground and, above a minimum speed, plays a footstep whose
 * spacing shrinks as speed rises. Jumps arrive through the controller's JumpEvent. Both sounds
 * randomize pitch on the shared AudioSource and scale their volume by the sound setting from
 * InterfaceManager, which Start caches and Update requires before doing anything.
 */
using General.Interface;
using KinematicCharacterControllerNetworked;
using UnityEngine;

public class CharacterSoundEffects : MonoBehaviour
{
    [SerializeField] private AudioSource _audioSource;
    [SerializeField] private AudioClip _runSound;
    [SerializeField] private ExampleCharacterControllerNetworked _characterController;

    [Header("Footstep Settings")]
    [SerializeField] private float _minSpeedToPlaySound = 0.5f; 
    [SerializeField] private float _footstepInterval = 0.5f; 
    [SerializeField] private float _speedMultiplier = 1f; 
    [SerializeField] private float _minPitch = 0.8f; 
    [SerializeField] private float _maxPitch = 1.2f; 
    [SerializeField] private float _defaultRunVolume = 0.5f;

    private float _lastFootstepTime = 0f;
    private bool _isGrounded = false; 

    [Header("Jump Sound Settings")]
    [SerializeField] private AudioClip _jumpSound; 
    [SerializeField] private float _jumpVolume = 0.6f;
    [SerializeField] private float _jumpMinPitch = 0.9f;
    [SerializeField] private float _jumpMaxPitch = 1.1f;

    private InterfaceManager _interfaceManager;


    private void Start()
    {
        _audioSource.volume = _defaultRunVolume;

        _interfaceManager = InterfaceManager.Instance;
        if (_characterController != null)
        {
            _characterController.JumpEvent += OnJump;
        }
    }

    private void OnDestroy()
    {
        if (_characterController != null)
        {
            _characterController.JumpEvent -= OnJump;
        }
    }

    /// <summary>
    /// Runs on inspector edits during play; removing the handler before adding it leaves one
    /// subscription rather than stacking duplicates.
    /// </summary>
    private void OnValidate()
    {
        if (_characterController != null && Application.isPlaying)
        {
            if (_characterController != null)
            {
                _characterController.JumpEvent -= OnJump;
            }
            _characterController.JumpEvent += OnJump;
        }
    }

    private void OnJump()
    {
        PlayJumpSound();
    }

    private void Update()
    {
        if (_characterController == null || _interfaceManager == null)
            return;

        _isGrounded = _characterController.Motor.GroundingStatus.IsStableOnGround; 

        if (_isGrounded)
        {
            float playerSpeed = _characterController.Motor.Velocity.magnitude;

            if (playerSpeed >= _minSpeedToPlaySound)
            {
                // Interval is inversely proportional to speed. With interval 0.5, multiplier 1 and
                // speed 5, steps are 0.1 s apart; at the minimum speed of 0.5 they are 1 s apart.
                float dynamicInterval = _footstepInterval / (playerSpeed * _speedMultiplier);

                if (Time.time - _lastFootstepTime >= dynamicInterval)
                {
                    PlayFootstepSound(playerSpeed);
                    _lastFootstepTime = Time.time;
                }
            }
        }
    }

    private void PlayFootstepSound(float speed)
    {
        // Clamped to 0..1 against the controller's maximum ground speed, so a step at half that
        // speed plays at half of _defaultRunVolume before the settings scale.
        float normalizedSpeed = Mathf.Clamp01(speed / _characterController.MaxStableMoveSpeed);

        float volume = _defaultRunVolume * normalizedSpeed * _interfaceManager.Setting.SoundVolume;

        float randomPitch = Random.Range(_minPitch, _maxPitch);
        // Pitch belongs to the shared AudioSource, so each new footstep or jump overwrites it for
        // that source.
        _audioSource.pitch = randomPitch;

        _audioSource.PlayOneShot(_runSound, volume);
    }

    public void PlayJumpSound()
    {
        // A missing clip skips the sound; _interfaceManager must already be set, so this must not
        // be called before Start.
        if (_jumpSound == null)
            return;

        float randomPitch = Random.Range(_jumpMinPitch, _jumpMaxPitch);
        _audioSource.pitch = randomPitch;

        float volume = _jumpVolume * _interfaceManager.Setting.SoundVolume;

        _audioSource.PlayOneShot(_jumpSound, volume);
    }
}
