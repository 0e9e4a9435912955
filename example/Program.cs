// The start: runs the boot scene, printing its progress and what it did.
using System;
using General.Interface;
using UnityEngine;
using UnityEngine.SceneManagement;
using YG;

string loadedScene = null;
// Keeps the name from the latest sceneLoaded event.
SceneManager.sceneLoaded += (scene, mode) => loadedScene = scene.name;
BootScene boot = BootScene.Load("Client");
float progress = -1f;
// At most 100 frames of 0.02 s, ending early once the boot screen is hidden.
for (int frame = 0; frame < 100 && boot.Screen.activeSelf; frame++)
{
    MonoBehaviour.Frame(0.02f);
    // Prints only on change; the -1 start makes the first frame print.
    if (boot.ProgressBar.fillAmount != progress) Console.WriteLine($"Progress: {progress = boot.ProgressBar.fillAmount:0.00}");
}

int interfaces = UnityEngine.Object.FindObjectsOfType<InterfaceManager>().Length;
Console.WriteLine($"Loaded scene: {loadedScene}\nInterface instances: {interfaces}\nBoot screen hidden: {!boot.Screen.activeSelf}\nGame ready: {YG2.IsGameReady}");
// Exit code 0 only if all four checks pass, otherwise 1.
return loadedScene == "Client" && interfaces == 1 && !boot.Screen.activeSelf && YG2.IsGameReady ? 0 : 1;
