/*
 * Base for host tests: runs frames on request and, after each test, destroys every active object;
 * inactive objects are left alone.
 */
using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
    protected static void Frames(int count, float deltaTime)
    {
        for (int i = 0; i < count; i++) MonoBehaviour.Frame(deltaTime);
    }

    public void Dispose()
    {
        foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>()) UnityEngine.Object.Destroy(transform.gameObject);
    }
}
