/*
 * Static access to the shared Constants asset; the last instance to wake becomes Instance.
 */
using UnityEngine;

namespace General
{
    public class GeneralFunc : MonoBehaviour
    {
        public static GeneralFunc Instance;

        [SerializeField] private Constants _const;

        public Constants Const { get => _const; }

        private void Awake()
        {
            Instance = this;
        }
    }
}
