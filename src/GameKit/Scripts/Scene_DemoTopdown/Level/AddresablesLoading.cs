/*
 * Boots the client through Addressables. Once initialization completes, OnInit starts loading the
 * interface prefab, the room and server-client prefab, and the client scene, while a coroutine
 * reports scene progress to the boot screen every frame. The room prefab is instantiated as soon
 * as it loads. The interface waits until a scene named Client has loaded; then the boot screen is
 * disabled, the interface is instantiated, progress reporting stops and YG2.GameReadyAPI is
 * called. The component persists across scene loads, exposes itself as a static Instance, and
 * releases whichever handles are still valid when destroyed.
 */
using FishNet.Managing;
using FishNet.Object;
using General.Interface;
using MasterServerToolkit.Networking;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;
using YG;

public class AddresablesLoading : MonoBehaviour
{
    [SerializeField] private Interface_BootLoad _bootLoad;

    public static AddresablesLoading Instance;


    /// <summary>
    /// IsLoaded is set by the completion handlers; IsInstance guards against instantiating the same
    /// prefab twice.
    /// </summary>
    [Serializable]
    private class AssetsInfo
    {
        [SerializeField] private AssetReference _assetReference;
        public AssetReference Ref { get => _assetReference; }
        public bool IsInstance;
        public bool IsLoaded;
    }

    [SerializeField] private AssetsInfo _clientScene;
    [SerializeField] private AssetsInfo _interface;
    [SerializeField] private AssetsInfo _roomServerClient;

    AsyncOperationHandle<SceneInstance> _sceneHandle;
    AsyncOperationHandle<GameObject> _interfaceHandle;//главное меню(интерфейс)
    AsyncOperationHandle<GameObject> _roomServerClientHandle;//комната + серверный клиент
    Coroutine _loadSceneCoroutine;

    /// <summary>
    /// Loops until stopped. It reads PercentComplete only while the handle is valid, because the
    /// coroutine is started one line before _sceneHandle is assigned.
    /// </summary>
    private IEnumerator LoadSceneCoroutine()
    {
        while (true)
        {
            if (_sceneHandle.IsValid())
            {
                _bootLoad.SetProgress(_sceneHandle.PercentComplete);
            }
            yield return null;
        }
    }

    private void Awake()
    {
        // Survives the Single-mode scene load, so the handles and the sceneLoaded subscription
        // stay alive into the client scene.
        DontDestroyOnLoad(gameObject);
        Instance = this;
    }

    private void OnEnable()
    {
        Addressables.InitializeAsync().Completed += OnInit;
        // Fires for every loaded scene; the (Scene, LoadSceneMode) overload filters for the client
        // scene.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDestroy()
    {
        Addressables.InitializeAsync().Completed -= OnInit;
        SceneManager.sceneLoaded -= OnSceneLoaded;
        if (_loadSceneCoroutine != null)
        {
            StopCoroutine(_loadSceneCoroutine);
            _loadSceneCoroutine = null;
        }
            
        if (_sceneHandle.IsValid())
        {
            Addressables.Release(_sceneHandle);
            _sceneHandle = default;
        }

        if (_interfaceHandle.IsValid())
        {
            Addressables.Release(_interfaceHandle);
            _interfaceHandle = default;
        }
        if (_roomServerClientHandle.IsValid())
        {
            Addressables.Release(_roomServerClientHandle);
            _roomServerClientHandle = default;
        }
    }

    private void OnInit(AsyncOperationHandle<UnityEngine.AddressableAssets.ResourceLocators.IResourceLocator> handle)
    {
        // Returns early once a scene load through this handle has finished, so a repeated
        // initialization callback does not start every load again.
        if (_sceneHandle.IsValid() && _sceneHandle.IsDone) return;

        //Interface
        if (_interface.Ref.RuntimeKeyIsValid()){
            _interfaceHandle = Addressables.LoadAssetAsync<GameObject>(_interface.Ref);
            _interfaceHandle.Completed += OnInterfaceLoaded;
        }

        //RoomServerClient
        if (_roomServerClient.Ref.RuntimeKeyIsValid()){
            _roomServerClientHandle = Addressables.LoadAssetAsync<GameObject>(_roomServerClient.Ref);
            _roomServerClientHandle.Completed += OnRoomServerClientLoaded;
        }

        //Scene
        if (_clientScene.Ref.RuntimeKeyIsValid())
        {
            _loadSceneCoroutine = StartCoroutine(LoadSceneCoroutine());
            // Single mode replaces the open scenes, and the scene activates as soon as it has
            // loaded.
            _sceneHandle = Addressables.LoadSceneAsync(_clientScene.Ref, LoadSceneMode.Single, true, 100);
            _sceneHandle.Completed += OnSceneLoaded;
        }
        else{
            Debug.LogError("AssetReference не настроен или недействителен! Убедитесь, что в инспекторе выбран правильный адресуемый объект.");
        }
    }

    //interface
    private void OnInterfaceLoaded(AsyncOperationHandle<GameObject> handle)
    {
        _interface.IsLoaded = true;
        _interfaceHandle.Completed -= OnInterfaceLoaded;
    }

    //roomServerClient
    private void OnRoomServerClientLoaded(AsyncOperationHandle<GameObject> handle)
    {
        _roomServerClient.IsLoaded = true;

        if (!_roomServerClient.IsInstance)
        {
            // IsInstance makes this a one-time instantiation even if the handler runs again.
            Instantiate(handle.Result);
            _roomServerClient.IsInstance = true;
        }

        _roomServerClientHandle.Completed -= OnRoomServerClientLoaded;
    }

    //scene
    private void OnSceneLoaded(AsyncOperationHandle<SceneInstance> handle)
    {
        _sceneHandle.Completed -= OnSceneLoaded;
    }

    /// <summary>
    /// Starts another Single-mode load of the client scene; its arrival is seen only through the
    /// sceneLoaded callback, which instantiates the interface if that has not happened yet.
    /// </summary>
    public void LoadClientScene()
    {
        Addressables.LoadSceneAsync(_clientScene.Ref, LoadSceneMode.Single, true, 100);
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Matched by name, so the scene behind _clientScene must be named Client for the interface
        // to appear.
        if (scene.name == "Client")
        {
            // The interface prefab may still be loading when the scene arrives, so this polls
            // IsLoaded; IsInstance keeps a later load of Client from creating a second interface.
            MstTimer.WaitUntil(() =>
            {
                return _interface.IsLoaded;
            }, (bool isFinished) =>
            {
                if (!_interface.IsInstance)
                {
                    _bootLoad.Disable();
                    Instantiate(_interfaceHandle.Result);
                    _interface.IsInstance = true;
                    // Progress reporting ends once the interface takes over from the boot screen.
                    StopCoroutine(_loadSceneCoroutine);
                    _loadSceneCoroutine = null;
                    YG2.GameReadyAPI();
                }
            }, 30);
        }
    }
}
