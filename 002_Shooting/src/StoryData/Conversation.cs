using System.Drawing;

namespace StoryData
{
    /// <summary>
    /// One line of a story: the four portraits, the text and its look, and the one-shot effects
    /// (music, background, sound, shake) that BaseStory clears after use.
    /// </summary>
    public class Conversation
    {
        public string CharL;
        public string CharR;
        public string CharL2;
        public string CharR2;

        public bool CharLAcitve;
        public bool CharRAcitve;
        public bool CharL2Acitve;
        public bool CharR2Acitve;

        public bool CharLMirror;
        public bool CharRMirror;
        public bool CharL2Mirror;
        public bool CharR2Mirror;

        public string Text = string.Empty;
        /// <summary>
        /// Components 0-255.
        /// </summary>
        public Color FontColor = Color.White;
        public float FontSize = 24;

        public string CharaName;

        public string ChangeBGMName;
        public string ChangeBackground;
        /// <summary>
        /// Ticks the new background takes to fade in.
        /// </summary>
        public int BackgroundFadeTime = 30;
        public string SoundName;
        /// <summary>
        /// Ticks of screen shake.
        /// </summary>
        public int VibrateTime;
        public bool SpeedLine;
    }
}
