/*
 * An editor-created asset of game constants: a list pairing each effect type with its effect data,
 * and one raycast layer mask per team. The fields are private and serialized, so code only reads
 * them through the getters, reaching the asset through GeneralFunc.Const.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace General
{
    [CreateAssetMenu(fileName = "Constants", menuName = "Constants/New Constants")]
    public class Constants : ScriptableObject
    {
        [SerializeField] private List<EffectInfo> _effects;
        [SerializeField] private LayerMask _layerRaycastFirstTeam;
        [SerializeField] private LayerMask _layerRaycastSecondTeam;

        public List<EffectInfo> Effects { get => _effects; }
        public LayerMask LayerRaycastFirstTeam { get => _layerRaycastFirstTeam; }
        public LayerMask LayerRaycastSecondTeam { get => _layerRaycastSecondTeam; }
    }

    [Serializable]
    public class EffectInfo
    {
        [SerializeField] private EffectType _effectType;
        [SerializeField] private EffectData _effectData;

        public EffectType EffectType { get => _effectType; }
        public EffectData EffectData { get => _effectData; }
    }
}
