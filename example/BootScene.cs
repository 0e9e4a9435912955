// Unity's part for the boot scene: the Addressables catalogue and the boot objects with their serialized fields.
using System;
using System.Reflection;
using General.Interface;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class BootScene
{
    public AddresablesLoading Loading;
    public GameObject Screen;
    public Image ProgressBar;

    /// <summary>
    /// Fills the Addressables catalogue, builds the boot screen and an inactive loader object, then
    /// sets the loader's private fields by path.
    /// </summary>
    public static BootScene Load(string clientSceneKey)
    {
        // Inactive, so the prefab's InterfaceManager never runs Awake to take Instance and isn't
        // found by FindObjectsOfType; instantiated copies are.
        GameObject interfacePrefab = Inactive("Interface");
        Set(interfacePrefab.AddComponent<InterfaceManager>(), "_setting._nickname", "Player");
        Addressables.Catalogue["Interface"] = interfacePrefab;
        Addressables.Catalogue["RoomServerClient"] = Inactive("RoomServerClient");
        Addressables.Catalogue["Client"] = "Client";

        BootScene scene = new BootScene { Screen = new GameObject() };
        scene.ProgressBar = scene.Screen.AddComponent<Image>();
        Interface_BootLoad bootLoad = scene.Screen.AddComponent<Interface_BootLoad>();
        Set(bootLoad, "_progressBar", scene.ProgressBar);
        GameObject boot = Inactive("Boot");
        scene.Loading = boot.AddComponent<AddresablesLoading>();
        Set(scene.Loading, "_bootLoad", bootLoad);
        Set(scene.Loading, "_clientScene._assetReference", new AssetReference(clientSceneKey));
        Set(scene.Loading, "_interface._assetReference", new AssetReference("Interface"));
        Set(scene.Loading, "_roomServerClient._assetReference", new AssetReference("RoomServerClient"));
        // Last on purpose: components added to an inactive object are not awoken, so the loader's
        // Awake and OnEnable run here with every field already set.
        boot.SetActive(true);
        return scene;
    }

    // A prefab, or an object whose fields are not set yet.
    private static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    // Sets a serialized field by its path ("_clientScene._assetReference"), as the scene loader does.
    public static void Set(object target, string path, object value)
    {
        string[] names = path.Split('.');
        for (int i = 0; i < names.Length - 1; i++)
        {
            FieldInfo field = target.GetType().GetField(names[i], BindingFlags.Instance | BindingFlags.NonPublic);
            object inner = field.GetValue(target) ?? Activator.CreateInstance(field.FieldType, true);
            field.SetValue(target, inner);
            target = inner;
        }
        target.GetType().GetField(names[^1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
