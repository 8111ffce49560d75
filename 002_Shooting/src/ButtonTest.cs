using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Button on the same object; GetComponent returns null otherwise.
        Button clickButton = GetComponent<Button>();
        clickButton.onClick.AddListener(OnClick);//选择触发事件
    }
    private void OnClick()
    {

    }

}
