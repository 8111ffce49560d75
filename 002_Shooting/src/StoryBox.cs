/*
 * Typewriter dialogue box for a UI Text. Setting a new Text clears the shown text, then each fixed
 * tick appends one more character until the line is complete, when the cursor appears.
 * DrawFullText appends the rest at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryBox : MonoBehaviour
{
    public bool Shadowed = true;

    private int Time;//计时器
    private string text;//总文字
    public Text StoryText;//本帧文字
    public GameObject DialogCursor;//光标

    private char[] TextArray;//显示文字组

    private Color foreColor = Color.white;
    public string DrawText
    {
        get
        {
            return StoryText.text;
        }
        set
        {
            StoryText.text = value;
        }
    }
    public string Text
    {
        get
        {
            return text;
        }
        set
        { 
            // Setting the same string again keeps the typing progress, so callers may assign it on
            // every tick.
            if(value != text)
            {
                text = value;
                TextArray = text.ToCharArray();
                DrawText = string.Empty;
                Time = 0;
            }
        }
    }

    public Color ForeColor
    {
        get
        {
            return foreColor;
        }
        set
        {
            foreColor = value;
            StoryText.color = value;
        }
    }

    public int FontSize
    {
        get
        {
            return StoryText.fontSize;
        }
        set
        {
            StoryText.fontSize = value;
        }
    }

    private void Awake()
    {
        DrawText = string.Empty;
    }

    private void FixedUpdate()
    {
        if (TextArray != null)
        {
            if (Time < TextArray.Length)
            {
                DrawText += TextArray[Time].ToString();
                Time++;
            }
        }
        // The cursor shows only once every character has been drawn, so an empty text shows it at
        // once.
        if (DialogCursor != null && TextArray != null)
            DialogCursor.SetActive(Time >= TextArray.Length);
    }

    public void DrawFullText()
    {
        if (TextArray != null)
        {
            while (Time < TextArray.Length)
            {
                DrawText += TextArray[Time].ToString();
                Time++;
            }
        }
    }


}
