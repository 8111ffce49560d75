/*
 * Fades an Image's alpha between configurable start and end values by a fixed step each frame,
 * keeping the colour's RGB read in Start. Start begins a fade-in at once. StartFadeIn and
 * StartFadeOut switch direction, and a fade ends by clamping alpha to its end value.
 */
using UnityEngine;
using UnityEngine.UI;
using Shooting;

public class ImageFade : MonoBehaviour
{
	public float FadeInStartAlpha = 0;
	public float FadeInEndAlpha = 0.5f;
	/// <summary>
	/// The step is added once per Update call and is not scaled by frame time. With the defaults, 0
	/// reaches 0.5 on the 22nd frame: 21 steps give 126/255, which is still below 0.5.
	/// </summary>
	public float FadeInVelocity = 1.0f / 255 * 6;
	public float FadeOutStartAlpha = 0.5f;
	public float FadeOutEndAlpha = 0;
    public float FadeOutVelocity = 1.0f / 255 * 6;

    bool FadeIn = false;
	bool FadeOut = false;

	Image Img;
	float R;
	float G;
	float B;
	float A;

    // Start is called before the first frame update
    void Start()
    {
		Img = transform.GetComponent<Image>();
		R = Img.color.r;
		G = Img.color.g;
		B = Img.color.b;
		A = FadeInStartAlpha;
		Img.color = new Color(R, G, B, A);

		StartFadeIn();
    }

    // Update is called once per frame
    void Update()
    {

        if (FadeIn == true)
        {
			A += FadeInVelocity;
			if (A >= FadeInEndAlpha)
			{
				FadeIn = false;

				A = FadeInEndAlpha;
			}
			Img.color = new Color(R,G,B,A);
        }
		else if (FadeOut == true)
		{
			A -= FadeOutVelocity;
			if (A <= FadeOutEndAlpha)
			{
				FadeOut = false;

				A = FadeOutEndAlpha;
			}
			Img.color = new Color(R, G, B, A);
		}
	}

	public void StartFadeIn() 
	{
		FadeOut = false;
		FadeIn = true;
	}
	public void StartFadeOut() 
	{
		FadeIn = false;
		FadeOut = true;
	}
}
