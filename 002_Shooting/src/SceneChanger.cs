/*
 * Switches to NextScene once WaitTime has passed on a Watch started in Start, or sooner through
 * ChangeScene. With Asyn set, the scene loads in the background from Start and is held back from
 * activation until that moment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneChanger : MonoBehaviour
{
    private Watch fpsTimer = new Watch();
    public int WaitTime = 3000;
    public string NextScene;
    public bool Asyn = false;
    private AsyncOperation async;
    private bool LoadingFlag = false;

    void Start()
    {
        // An empty or null NextScene leaves both the background load and the timer unstarted.
        if (NextScene == string.Empty)
            return;
        if (NextScene == null)
            return;
        if (Asyn)
        {
            async = SceneManager.LoadSceneAsync(NextScene);
            async.allowSceneActivation = false;
        }
        fpsTimer.Start();
    }
    void Update()
    {
        if ((fpsTimer.GetDuration() > WaitTime) && (!LoadingFlag))
        {
            LoadingFlag = true;
            if (async != null)
                async.allowSceneActivation = true;
            else
                SceneManager.LoadScene(NextScene);
        }

    }
    public void ChangeScene()
    {
        if (async != null)
            async.allowSceneActivation = true;
        else
            SceneManager.LoadScene(NextScene);
    }
}
