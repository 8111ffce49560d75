using UnityEngine;
using UnityEngine.UI;

public class TestMovie : MonoBehaviour
{
    // Start is called before the first frame update
    public MovieTexture _Movie;
    void Start()
    {
        GetComponent<RawImage>().texture = _Movie;
        // Needs _Movie assigned and a RawImage on the same object.
        _Movie.Play();

    }
}
