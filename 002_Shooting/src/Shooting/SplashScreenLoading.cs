/*
 * Waits until a Watch started in Start reports more than WaitTime, then starts loading NextScene
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Shooting
{
    public class SplashScreenLoading : MonoBehaviour
    {
        public string NextScene;
        private Watch fpsTimer = new Watch();

        private bool LoadingFlag;

        public int WaitTime = 3000;

        // Start is called before the first frame update
        private void Start()
        {
            fpsTimer.Start();
        }

        // Update is called once per frame
        private void Update()
        {
            // A null or empty NextScene never loads; LoadingFlag stops the load from being started
            // again on later frames.
            if (fpsTimer.GetDuration() > WaitTime && NextScene != null && NextScene != string.Empty &&
                !LoadingFlag)
            {
                LoadingFlag = true;
                SceneManager.LoadSceneAsync(NextScene);
            }
        }
    }
}
