/*
 * Fades the BGMPlayer volume linearly from its value at Start to zero over FadeOutTime frames,
 * then destroys its own object.
 */
using UnityEngine;
namespace Shooting
{
    public class BGM_FadeOut : MonoBehaviour
    {
        float OriginalVolume;
        int Time;
        public int FadeOutTime = 150;
        // Use this for initialization
        void Start()
        {
            OriginalVolume = BGMPlayer.Instance.Volume;
        }
        // Update is called once per frame
        void Update()
        {
            Time++;
            if (Time >= FadeOutTime) Destroy(gameObject);
            // With 150 frames, frame 75 gives half volume and frame 150 gives 0, because Destroy
            // only takes effect after this frame.
            BGMPlayer.Instance.Volume = (OriginalVolume * (FadeOutTime - Time)) / FadeOutTime;
        }
    }
}
