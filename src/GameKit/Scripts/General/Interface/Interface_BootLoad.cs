/*
 * Boot screen view: shows load progress as the bar's fill and hides its own object when Disable is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace General.Interface
{
    public class Interface_BootLoad : MonoBehaviour
    {
        [SerializeField] private Image _progressBar;

        public void SetProgress(float progress)
        {
            _progressBar.fillAmount = progress;
        }

        public void Disable()
        {
            gameObject.SetActive(false);
        }
    }
}
