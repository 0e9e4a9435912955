/*
 * Turns this object's collider into a kinematic trigger and reports colliders on either team's
 * raycast layer as they enter and leave. A set of the colliders currently inside ensures each
 * enters once and exits only if it was counted, and enter listeners receive a one-element array.
 * CleanupDestroyedObjects drops colliders destroyed while inside, and disabling forgets them all
 * without raising exit events.
 */
using FishNet.Object;
using General;
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Collider))]
public class TriggerEvent : NetworkBehaviour
{
    private HashSet<Collider> _currentColliders = new HashSet<Collider>();
    public event Action<Collider[]> OnTriggerEnterEvent;
    public event Action<Collider> OnTriggerExitEvent;

    public override void Awake()
    {
        base.Awake();

        Rigidbody colliderRg = GetComponent<Rigidbody>();
        colliderRg.isKinematic = true;
        Collider collider = GetComponent<Collider>();
        if (collider != null)
        {
            collider.isTrigger = true;
        }
    }

    public void CleanupDestroyedObjects()
    {
        _currentColliders.RemoveWhere(collider => collider == null);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other != null)
        {
            int raycastLayers = GeneralFunc.Instance.Const.LayerRaycastFirstTeam | GeneralFunc.Instance.Const.LayerRaycastSecondTeam;
            // Layer mask test: a collider on layer 8 gives 1 << 8 = 256, which passes only if bit
            // 8 is set in the combined team mask.
            if ((1 << (other.gameObject.layer) & raycastLayers) != 0)
            {
                if (!_currentColliders.Contains(other))
                {
                    _currentColliders.Add(other);
                    OnTriggerEnterEvent?.Invoke(new Collider[] { other });
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other != null)
        {
            if (_currentColliders.Contains(other))
            {
                _currentColliders.Remove(other);
                OnTriggerExitEvent?.Invoke(other);
            }
        }
    }

    void OnDisable()
    {
        _currentColliders.Clear();
    }
}
