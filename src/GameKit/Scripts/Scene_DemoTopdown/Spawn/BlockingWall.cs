/*
 * Tags a wall object with a team value set in the inspector; it has no behaviour.
 */
using FishNet.Object;
using General;
using UnityEngine;

public class BlockingWall : MonoBehaviour
{
    public TeamType TeamType;
}
