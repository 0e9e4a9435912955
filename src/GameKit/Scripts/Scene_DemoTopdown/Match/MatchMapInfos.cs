/*
 * Editor-created asset holding the list of match maps; Maps exposes that same list, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MatchMapInfos", menuName = "Constants/New Match Map")]
public class MatchMapInfos : ScriptableObject
{
    [SerializeField] private List<MatchMapInfo> _matchMaps;

    public List<MatchMapInfo> Maps { get => _matchMaps; }
}
