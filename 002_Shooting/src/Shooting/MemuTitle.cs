using UnityEngine.SceneManagement;
using UnityEngine;
using Shooting;

namespace Shooting
{
    public class MemuTitle : MonoBehaviour
    {
        bool flag;
        // Update is called once per frame
        void Update()
        {
            // The flag lets the menu scene load and the OK sound play only once. Without it, key
            // presses while the async load runs would start more loads.
            if(!flag&&Input.anyKeyDown)
            {
                SceneManager.LoadSceneAsync("MelretorMenuMain");
                SoundManager.Instance.SoundPlay("se_ok00");
                flag = true;
            }
        }
    }
}
