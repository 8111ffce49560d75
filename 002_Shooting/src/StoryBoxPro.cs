/*
 * TextMeshPro typewriter box with an optional speaker name box. A changed Text restarts typing.
 * FixedUpdate adds one character per tick, or a whole <…> tag at once, and shows the cursor when
 * the line is done. BaseStory compares Text with DrawText to decide whether a key press completes
 * the line through DrawFullText or moves on to the next one.
 */
using UnityEngine;
using TMPro;


public class StoryBoxPro : MonoBehaviour
{
    private int Time;//计时器
    private string text;//总文字
    private string textName;
    public TextMeshPro StoryText;//本帧文字
    public GameObject DialogCursor;//光标
    public GameObject NameBox;//名称框
    public TextMeshPro NameText;//本帧名称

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

    /// <summary>
    /// Without a NameBox the name is ignored and reads as null; otherwise the box shows only for a
    /// non-empty name.
    /// </summary>
    public string DrawTextName
    {
        get
        {
            if (NameBox == null)
            {
                return null;
            }
            if (NameText != null)
            {
                return NameText.text;
            }
            return null;
        }
        set
        {
            if (NameBox == null)
            {
                return;
            }
            if (NameText != null)
            {
                NameText.text = value;
            }
            if (value != null && value != string.Empty)
            {
                NameBox.SetActive(true);
            }
            else
            {
                NameBox.SetActive(false);
            }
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
            // Setting the same string keeps the typing progress, so BaseStory can assign it on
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

    public float FontSize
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
                // Rich-text tags are added whole in one tick so half-written markup never shows.
                // The tag's closing '>' (or, for a '<' never closed, the line's last character) is
                // added in the same tick.
                if (TextArray[Time] == '<')
                {
                    // For "<b>Hi", the first tick adds "<b>", and then "H" and "i" follow one per
                    // tick.
                    while (Time < TextArray.Length - 1 && TextArray[Time] != '>')//特殊字符
                    {
                        DrawText += TextArray[Time].ToString();
                        Time++;
                    }
                }
                DrawText += TextArray[Time].ToString();
                Time++;
            }
            if (DialogCursor != null)
                DialogCursor.SetActive(Time >= TextArray.Length);
        }
    }

    public void DrawFullText()
    {
        if (TextArray != null)
        {
            // Copies the remaining characters, tags included, so DrawText ends up matching Text,
            // which BaseStory's key check relies on.
            while (Time < TextArray.Length)
            {
                DrawText += TextArray[Time].ToString();
                Time++;
            }
        }
    }


}
