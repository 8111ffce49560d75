/*
 * Creates one button per barrage file in the relative folder UserBarrage/, listing .brg files
 * first and then .xml. The buttons stack 22 units apart downward from this object's height, and
 * each receives its file path through SelectBarrage.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    //배럴 목록 버튼 동적 생성
    public class BarragMenu : MonoBehaviour
    {
        public Button BarrageButton;
        public Canvas ButtonCanvas;

        float YPos;

        void Start()
        {
            YPos = transform.position.y;

            string barragePath = "UserBarrage/";
            List<string> fileNames = new List<string>();
            // Directory.GetFiles throws if the folder does not exist, which stops Start before any
            // button is made.
            fileNames.AddRange(Directory.GetFiles(barragePath, "*.brg"));
            fileNames.AddRange(Directory.GetFiles(barragePath, "*.xml"));

            bool onSelect = false;

            foreach (string fileName in fileNames)
            {
                Button button = Instantiate(BarrageButton);
                button.transform.position = new Vector3(50, YPos, 0);
                button.GetComponent<SelectBarrage>().SetBarragePath(fileName);
                button.transform.SetParent(ButtonCanvas.transform);
                YPos -= 22;

                // Only the first button created takes focus.
                if (onSelect == false)
                {
                    onSelect = true;
                    button.Select();
                }
            }
        }
    }
}
