/*
 * Shows a fading splash sprite while the next scene loads in the background. Start begins the load
 * with scene activation held back and makes the sprite fully clear. Each frame, Update fades the
 * sprite in, holds it, fades it out and eases its scale. It lets the new scene activate only once
 * the alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Shooting
{
    public class Splash : MonoBehaviour
    {
        private SpriteRenderer spriteRender;
        private AsyncOperation async;
        private float originScale = 0.97f;
        public string NextScene = "Title";

        // Start is called before the first frame update
        private void Start()
        {
            Application.targetFrameRate = 600;
            transform.localScale = Vector3.one * originScale;
            spriteRender = GetComponent<SpriteRenderer>();
            spriteRender.color = Color.clear;
            async = SceneManager.LoadSceneAsync(NextScene);
            // Holds the loaded scene back until Update allows activation after the fade-out.
            async.allowSceneActivation = false;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        // Update is called once per frame
        private void Update()
        {
            // Uses Time.frameCount, which counts from the start of the application, not from this
            // scene. Alpha rises 0.01 a frame up to frame 100, holds through frame 130 and then
            // falls 0.01 a frame, reaching 0 near frame 230.
            if (Time.frameCount <= 100)
                spriteRender.color += Color.white * 0.01f;
            else if (Time.frameCount > 130)
                spriteRender.color -= Color.white * 0.01f;

            var mi = 0.6f;
            // Slerp clamps t to [0, 1], so the scale grows from 0.582 (0.97 × 0.6) to 0.6 by frame
            // 220 and then stays there.
            transform.localScale = Vector3.Slerp(Vector3.one * originScale * mi, Vector3.one * mi, 1f / 220 * Time.frameCount);


            if (spriteRender.color.a <= 0) async.allowSceneActivation = true;
        }
    }
}
