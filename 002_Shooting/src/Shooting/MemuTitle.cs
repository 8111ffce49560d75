using UnityEngine.SceneManagement;
using UnityEngine;
using Shooting;

namespace Shooting
{
    public class MemuTitle : MonoBehaviour
    {
        bool Loading;
        // Update is called once per frame
        void Update()
        {
            // Loading lets the menu scene load and the OK sound play only once. Without it, key
            // presses while the async load runs would start more loads.
            if(!Loading&&Input.anyKeyDown)
            {
                SceneManager.LoadSceneAsync("MelretorMenuMain");
                SoundManager.Instance.SoundPlay("se_ok00");
                Loading = true;
            }
        }
    }
}
