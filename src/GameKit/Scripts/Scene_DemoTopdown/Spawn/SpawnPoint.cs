/*
 * Tags a spawn location with a team value set in the inspector; it has no behaviour.
 */
using FishNet.Object;
using General;
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    public TeamType TeamType;
}
