/*
 * Eases a title blur in or out by writing BlurLevel to this object's own material copy each frame.
 * It moves 8 percent of the remaining gap per frame, toward 0.003 while OnBlur is set and toward 0
 * otherwise.
 */
using UnityEngine;

namespace Shooting
{
    //Title Blur Post Effect
    public class TitleBlurCtrl : MonoBehaviour
    {
        Material Mat;
        public bool OnBlur;
        float MinBlurValue = 0f;
        float MaxBlurValue = 0.003f;
        float CurrentBlurValue;
        float Factor = 0.04f;

        void Start()
        {
            Mat = gameObject.GetComponent<MeshRenderer>().material;
            Mat = Instantiate(Mat);
            // The copy is assigned back, so blur changes affect only this renderer.
            gameObject.GetComponent<MeshRenderer>().material = Mat;
        }

        // Update is called once per frame
        void Update()
        {
            if (OnBlur)
            {
                // Starting from 0, the first frame gives 0.00024. The pace depends on frame rate.
                CurrentBlurValue = Mathf.Lerp(CurrentBlurValue, MaxBlurValue, Factor * 2);
            }
            else
            {
                CurrentBlurValue = Mathf.Lerp(CurrentBlurValue, MinBlurValue, Factor * 2);
            }
            
            Mat.SetFloat("BlurLevel", CurrentBlurValue);
        }
    }
}
