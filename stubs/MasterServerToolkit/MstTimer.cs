// Stand-in for Master Server Toolkit's timer.
using System;
using System.Collections;
using UnityEngine;

namespace MasterServerToolkit.Networking
{
    public class MstTimer : MonoBehaviour
    {
        private static MstTimer _instance;

        public static void WaitUntil(Func<bool> condition, Action<bool> callback, float timeout)
        {
            if (_instance == null) _instance = new GameObject().AddComponent<MstTimer>();
            _instance.StartCoroutine(WaitUntilCoroutine(condition, callback, Time.time + timeout));
        }

        private static IEnumerator WaitUntilCoroutine(Func<bool> condition, Action<bool> callback, float endTime)
        {
            bool holds;
            while (!(holds = condition()) && Time.time < endTime) yield return null;
            callback(holds);
        }
    }
}
