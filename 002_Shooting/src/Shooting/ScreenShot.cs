/*
 * Whenever P is pressed, saves a numbered PNG screenshot into a ScreenShot folder under the
 * working directory, then plays a shutter sound. The folder is created on wake if it is missing.
 */
using System.IO;
using System.Drawing.Imaging;
using UnityEngine;

namespace Shooting
{
    public class ScreenShot : MonoBehaviour
    {
        string folderPath;
        void Awake()
        {
            folderPath = "ScreenShot/";
            //创建文件夹
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);
        }
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.P))
            {
                Shot();
            }
        }
        private void Shot()
        {
            try
            {
                // Probes screen0000.png, screen0001.png and so on, and stops at the first name not
                // yet taken, so earlier shots are kept.
                int index = -1;
                string path;
                do
                {
                    index++;
                    path = string.Format(folderPath + "screen{0:0000}.png", index);
                }
                while (File.Exists(path));
                // Unity writes the capture at the end of the frame, so the file does not exist yet
                // when this call returns.
                ScreenCapture.CaptureScreenshot(string.Format("ScreenShot/screen{0:0000}.png", index));
                SoundManager.Instance.SoundPlay("se_shutter");
            }
            catch
            {
                // Any exception from the probing, the capture call or the sound shows a Windows
                // Forms message box.
                System.Windows.Forms.MessageBox.Show("Failed to save screenshots.", "ScreenShot Error");
            }
        }
    }
}
