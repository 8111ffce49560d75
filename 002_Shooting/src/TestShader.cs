using UnityEngine;

public class TestShader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Renderer MyRenderer = GetComponent<Renderer>();
        // Scrolls the texture vertically at 2 UV units per second; .material makes a per-object
        // copy of the material.
        MyRenderer.material.mainTextureOffset = new Vector2(0, Time.fixedTime * 2);
    }
}
