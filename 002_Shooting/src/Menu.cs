using UnityEngine;

public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnGUI()
    {
        // The rectangle's top-left corner sits at screen centre, so the button is drawn below and
        // to the right of it.
        if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2, 50, 50), "play"))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("STG");
        }
    }

}
