// Stand-in for Unity Addressables: a catalogue the host fills (key to prefab or scene name); operations take frames.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    public class AssetReference
    {
        public AssetReference(string guid) { RuntimeKey = guid; }

        public object RuntimeKey { get; }

        /// <summary>
        /// Any non-empty key counts as valid here, while Addressables requires the key to parse as
        /// an asset GUID.
        /// </summary>
        public bool RuntimeKeyIsValid() => !string.IsNullOrEmpty((string)RuntimeKey);
    }

    public static class Addressables
    {
        public static readonly Dictionary<object, object> Catalogue = new();
        private static AsyncOperationHandle<IResourceLocator> _initialization;
        private static MonoBehaviour _hooks;

        public static AsyncOperationHandle<IResourceLocator> InitializeAsync()
        {
            if (!_initialization.IsValid()) _initialization = Run<IResourceLocator>(() => null);
            return _initialization;
        }

        public static AsyncOperationHandle<T> LoadAssetAsync<T>(AssetReference reference) => Run(() => (T)Catalogue[reference.RuntimeKey]);

        /// <summary>
        /// Ignores activateOnLoad and priority and loads nothing; it only reports the catalogue's
        /// scene name through sceneLoaded.
        /// </summary>
        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(AssetReference reference, LoadSceneMode loadMode, bool activateOnLoad, int priority) => Run(() =>
        {
            Scene scene = new Scene { name = (string)Catalogue[reference.RuntimeKey] };
            SceneManager.Loaded(scene, loadMode);
            return new SceneInstance { Scene = scene };
        });

        public static void Release<T>(AsyncOperationHandle<T> handle) => handle.Operation.Released = true;

        private static AsyncOperationHandle<T> Run<T>(Func<T> load)
        {
            if (_hooks == null) _hooks = new GameObject().AddComponent<MonoBehaviour>();
            AsyncOperationHandle<T> handle = new AsyncOperationHandle<T> { Operation = new Operation<T>() };
            _hooks.StartCoroutine(handle.Operation.Run(handle, load));
            return handle;
        }
    }
}

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator { }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance
    {
        public Scene Scene { get; set; }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    internal class Operation<T>
    {
        public T Result;
        public float PercentComplete;
        public bool IsDone, Released;
        public Action<AsyncOperationHandle<T>> Completed;

        public IEnumerator Run(AsyncOperationHandle<T> handle, Func<T> load)
        {
            // Fixed pace of 0.25 per step, the first taken at start, so the result lands on the
            // fourth frame after the call whatever the asset.
            while (PercentComplete < 1f)
            {
                PercentComplete += 0.25f;
                yield return null;
            }
            Result = load();
            IsDone = true;
            Completed?.Invoke(handle);
        }
    }

    public struct AsyncOperationHandle<T>
    {
        internal Operation<T> Operation;

        public bool IsValid() => Operation != null && !Operation.Released;
        public bool IsDone => Operation.IsDone;
        public float PercentComplete => Operation.PercentComplete;
        public T Result => Operation.Result;

        public event Action<AsyncOperationHandle<T>> Completed
        {
            add { if (Operation.IsDone) value(this); else Operation.Completed += value; }
            remove { Operation.Completed -= value; }
        }
    }
}
