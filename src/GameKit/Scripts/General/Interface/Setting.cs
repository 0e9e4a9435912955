/*
 * Player settings: a nickname, read through GetNickname, and a sound volume defaulting to 1.
 */
using System;
using UnityEngine;

namespace General.Interface
{
    [Serializable]
    public class Setting
    {
        [SerializeField] private string _nickname;
        [SerializeField] private float _soundVolume = 1f;

        public float SoundVolume { get => _soundVolume; }

        public string GetNickname()
        {
            return _nickname;
        }
    }
}
