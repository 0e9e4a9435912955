/*
 * Holds the player settings; the most recently awakened instance becomes the static Instance.
 */
using UnityEngine;

namespace General.Interface
{
    public class InterfaceManager : MonoBehaviour
    {
        public static InterfaceManager Instance;

        [SerializeField] private Setting _setting;

        public Setting Setting { get => _setting; }

        private void Awake()
        {
            Instance = this;
        }
    }
}
