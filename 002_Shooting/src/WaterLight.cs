/*
 * Awake builds a separate material from shader for each instance, with randomised TimeOffset,
 * Circle and alpha bounds. It uses render queue 3000, Unity's Transparent queue.
 */
using UnityEngine;

public class WaterLight : MonoBehaviour
{
    public Shader shader;
    Material mat;
    public Texture Tex;
    void Awake()
    {
        mat = new Material(shader);
        mat.SetFloat("TimeOffset", Random.Range(0f, 0.3f));
        mat.SetFloat("Circle", 1 + Random.Range(0f, 0.5f));
        mat.SetFloat("MinAlpha", 0.07f + Random.Range(0f, 0.05f));
        mat.SetFloat("MaxAlpha", 0.3f + Random.Range(0f, 0.05f));

        mat.renderQueue = 3000;

        GetComponent<SpriteRenderer>().material = mat;
    }
}
