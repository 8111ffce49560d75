/*
 * Builds a private material for a grass sprite mesh from the inspector shader and texture, then
 * copies the inspector values into the shader properties of the same names and assigns the
 * material on wake.
 */
using UnityEngine;
/// <summary>
/// 挂接到草丛贴图上的效果控制脚本
/// </summary>
public class Grass : MonoBehaviour
{
    public Shader shader;
    private Material mat;
    public Texture Tex;
    public float _Frenquncy = 0.7f;
    public float _MaxAngle = 0.5f;
    public float _E = 0.2f;
    public float _Offset = 0.1f;
    void Awake()
    {
        mat = new Material(shader);
        mat.SetTexture("_MainTex", Tex);
        mat.SetFloat("_Frenquncy", _Frenquncy);
        mat.SetFloat("_MaxAngle", _MaxAngle);
        mat.SetFloat("_E", _E);
        mat.SetFloat("_Offset", _Offset);
        // Each instance gets a random offset in [0, 0.6], so neighbouring grass does not animate
        // in step.
        mat.SetFloat("_TimeOffset", Random.Range(0, 0.6f));
        // Queue 3000 is the start of Unity's transparent range, so the grass draws after opaque
        // geometry.
        mat.renderQueue = 3000;
        GetComponent<Anima2D.SpriteMeshInstance>().sharedMaterial = mat;
    }
}
