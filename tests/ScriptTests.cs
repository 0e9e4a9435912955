using System.Collections.Generic;
using Game.Enemy;
using General;
using General.Interface;
using KinematicCharacterController.Examples;
using KinematicCharacterControllerNetworked;
using UnityEngine;
using Xunit;
using static BootScene;

public class ScriptTests : HostTest
{
    [Fact]
    public void BurningDealsItsValueOverItsDurationRaisesTickAndEndAndRestarts()
    {
        // EffectInfo's fields are private, so single-segment Set fills them; burning must take its
        // Data from this entry through GeneralFunc.Instance.
        EffectInfo burningInfo = new EffectInfo();
        Set(burningInfo, "_effectData", new EffectData());
        Set(burningInfo, "_effectType", EffectType.Burning);
        Constants constants = new Constants();
        Set(constants, "_effects", new List<EffectInfo> { burningInfo });
        Set(new GameObject().AddComponent<GeneralFunc>(), "_const", constants);
        EnemyHealth enemy = new GameObject().AddComponent<EnemyHealth>();
        EffectBurning burning = new EffectBurning(30, 2f);
        burning.Init(enemy);
        int ticks = 0, ends = 0;
        burning.OnTickEvent += effect => ticks++;
        burning.OnEndEvent += effect => ends++;

        // 25 ticks of 0.1 s pass the 2 s duration by 0.5 s: health must fall by 30 to 70 or 71, 20
        // or 21 tick events fire, and the end event fires once only.
        for (int i = 0; i < 25; i++) burning.Tick(0.1f);
        Assert.Same(burningInfo.EffectData, burning.Data);
        Assert.InRange(enemy.Health, 70, 71);
        Assert.InRange(ticks, 20, 21);
        Assert.Equal(1, ends);
        burning.Restart();
        Assert.Equal(burning.Duration, burning.DurationCurrent);
    }

    [Fact]
    public void FootstepsFollowTheSpeedOnGroundOnlyAndTheJumpSoundPlaysOnJump()
    {
        // Sound volume 0.5; Set first creates the null _setting.
        Set(new GameObject().AddComponent<InterfaceManager>(), "_setting._soundVolume", 0.5f);
        GameObject character = new GameObject();
        ExampleCharacterControllerNetworked controller = character.AddComponent<ExampleCharacterControllerNetworked>();
        AudioSource audioSource = character.AddComponent<AudioSource>();
        CharacterSoundEffects sounds = character.AddComponent<CharacterSoundEffects>();
        Set(sounds, "_audioSource", audioSource);
        Set(sounds, "_jumpSound", new AudioClip());
        Set(sounds, "_characterController", controller);
        controller.Motor.GroundingStatus.IsStableOnGround = true;
        controller.Motor.Velocity = new Vector3(3f, 0f, 4f);

        // Speed 5 on ground for 30 frames of 0.04 s, 1.2 s in all, must give ten steps, each at
        // 0.125, that is 0.5 × 0.5 × 0.5 with volume 0.5.
        Frames(30, 0.04f);
        Assert.Equal(10, audioSource.Played.Count);
        Assert.All(audioSource.Played, played => Assert.Equal(0.5f * 0.5f * 0.5f, played.volumeScale));

        audioSource.Played.Clear();
        // Slow walking at 0.4 and then fast airborne motion must add no step, so the single sound
        // after Jump is at 0.6 × 0.5 = 0.3.
        controller.Motor.Velocity = new Vector3(0.4f, 0f, 0f);
        Frames(40, 0.04f);
        controller.Motor.GroundingStatus.IsStableOnGround = false;
        controller.Motor.Velocity = new Vector3(3f, 0f, 4f);
        Frames(30, 0.04f);
        controller.Jump();
        Assert.Equal(0.6f * 0.5f, Assert.Single(audioSource.Played).volumeScale);
    }

    [Fact]
    public void PlatformRegistersWithItsMoverAndGivesTheGoalPoseOnItsOrbit()
    {
        ExampleMoverPlatform platform = new GameObject().AddComponent<ExampleMoverPlatform>();
        GameObject moverObject = new GameObject();
        platform.Mover = moverObject.AddComponent<PhysicsMoverNetworked>();
        platform.Mover.Rigidbody = moverObject.AddComponent<Rigidbody>();
        platform.Mover.Rigidbody.position = new Vector3(1f, 2f, 3f);

        // Ten 0.1 s frames total 1 s; from the start (1, 2, 3) the stub mover's Update must have
        // applied an offset of (5 cos 1, 10 sin 1, 5 sin 1), about (2.70, 8.41, 4.21).
        Frames(10, 0.1f);
        Vector3 expected = new Vector3(1f + Mathf.Cos(1f) * 5f, 2f + Mathf.Sin(1f) * 10f, 3f + Mathf.Sin(1f) * 5f);
        Assert.True((platform.Mover.Rigidbody.position - expected).magnitude < 1e-4f);
    }

    [Fact]
    public void NicknameFromTheSettingsGoesToTheSyncedNickname()
    {
        // Set creates the null _setting; Init must copy its nickname into the synced value.
        Set(new GameObject().AddComponent<InterfaceManager>(), "_setting._nickname", "Fox");
        NicknameView view = new GameObject().AddComponent<NicknameView>();
        view.Init();
        Assert.Equal("Fox", view.Nickname.Value);
    }

    [Fact]
    public void OrbitalCameraFollowsItsTargetTurnsAndZoomsOnlyWhenOrbital()
    {
        GameObject cameraObject = new GameObject();
        ExampleCharacterCamera characterCamera = cameraObject.AddComponent<ExampleCharacterCamera>();
        characterCamera.IgnoredColliders.Add(new Collider());
        OrbitalCamera orbital = cameraObject.AddComponent<OrbitalCamera>();
        // Adding OrbitalCamera must empty the ignored colliders.
        Assert.Empty(characterCamera.IgnoredColliders);
        Input.Axes["Mouse X"] = 30f;
        Input.Axes["Mouse Y"] = 10f;
        Input.Axes["Mouse ScrollWheel"] = 0.2f;

        // Orbiting is off, so the input must not turn the camera.
        MonoBehaviour.Frame(0.02f);
        Assert.Equal(Quaternion.identity, cameraObject.transform.rotation);

        // Around a target at the origin, yaw 30 and pitch -10 need a total rotation input of (30,
        // 10) in the stub camera, and distance 5 = 6 + 5 × zoom needs a total zoom of -0.2, the
        // scroll value negated.
        orbital.SetOrbital(true, new GameObject().transform);
        MonoBehaviour.Frame(0.02f);
        // Input.Axes is static; cleared so later tests see no input.
        Input.Axes.Clear();
        Assert.Equal(Quaternion.Euler(-10f, 30f, 0f), cameraObject.transform.rotation);
        Assert.Equal(5f, cameraObject.transform.position.magnitude, 3);
    }

    [Fact]
    public void TriggerZoneRaisesEnterOnceForTeamLayersAndExitOnLeaving()
    {
        Constants constants = new Constants();
        // Masks for layers 8 and 9; the player's layer 9 counts, layer 3 doesn't.
        Set(constants, "_layerRaycastFirstTeam", (LayerMask)(1 << 8));
        Set(constants, "_layerRaycastSecondTeam", (LayerMask)(1 << 9));
        Set(new GameObject().AddComponent<GeneralFunc>(), "_const", constants);
        GameObject zone = new GameObject();
        Rigidbody body = zone.AddComponent<Rigidbody>();
        Collider area = zone.AddComponent<Collider>();
        TriggerEvent trigger = zone.AddComponent<TriggerEvent>();
        List<Collider> entered = new(), exited = new();
        trigger.OnTriggerEnterEvent += colliders => entered.AddRange(colliders);
        trigger.OnTriggerExitEvent += exited.Add;
        Collider player = new GameObject { layer = 9 }.AddComponent<Collider>();

        // SendMessage stands in for physics; the repeated enter and the layer-3 collider must add
        // nothing.
        zone.SendMessage("OnTriggerEnter", player);
        zone.SendMessage("OnTriggerEnter", player);
        zone.SendMessage("OnTriggerEnter", new GameObject { layer = 3 }.AddComponent<Collider>());
        zone.SendMessage("OnTriggerExit", player);
        Assert.True(body.isKinematic && area.isTrigger);
        Assert.Equal(new[] { player }, entered);
        Assert.Equal(new[] { player }, exited);

        // After the toggle, the player, who never left, must count again: three entries in all.
        zone.SendMessage("OnTriggerEnter", player);
        zone.SetActive(false);
        zone.SetActive(true);
        zone.SendMessage("OnTriggerEnter", player);
        Assert.Equal(3, entered.Count);
    }

    [Fact]
    public void DoorOpensAndClosesThroughItsAnimator()
    {
        Animator animator = new Animator();
        Door door = new GameObject().AddComponent<Door>();
        Set(door, "_animator", animator);
        door.Open();
        Assert.True(animator.GetBool("isOpen"));
        door.Close();
        Assert.False(animator.GetBool("isOpen"));
    }

    [Fact]
    public void GizmoDrawsEachMeshOfThePrefabAtTheDrawersPoseSolidOrWire()
    {
        GameObject prefab = new GameObject(), drawerObject = new GameObject();
        Mesh mesh = new Mesh();
        prefab.AddComponent<MeshFilter>();
        // One filter has no mesh and must be skipped.
        prefab.AddComponent<MeshFilter>().sharedMesh = mesh;
        drawerObject.transform.position = new Vector3(1f, 2f, 3f);
        PrefabGizmoDrawer drawer = drawerObject.AddComponent<PrefabGizmoDrawer>();
        // Drawn is static, so earlier draws are cleared.
        Gizmos.Drawn.Clear();

        // No prefab yet, so nothing is drawn; then one solid and one wire draw.
        drawerObject.SendMessage("OnDrawGizmosSelected");
        Set(drawer, "prefabToDraw", prefab);
        drawerObject.SendMessage("OnDrawGizmosSelected");
        Set(drawer, "drawWireframe", true);
        drawerObject.SendMessage("OnDrawGizmosSelected");

        Color color = new Color(1f, 1f, 1f, 0.5f);
        Matrix4x4 pose = Matrix4x4.TRS(new Vector3(1f, 2f, 3f), Quaternion.identity, new Vector3(1f, 1f, 1f));
        Assert.Equal(new[] { (mesh, false, color, pose), (mesh, true, color, pose) }, Gizmos.Drawn);
    }
}
