/*
 * Applies one colour or sorting order to every SpriteRenderer and Anima2D SpriteMeshInstance under
 * its object. The renderers are gathered once in Awake, so renderers added later are not affected.
 * SetColorWithoutTrans changes RGB but keeps each renderer's own alpha. The getters read the first
 * SpriteRenderer, else the first mesh, else return white or 0.
 */
using UnityEngine;
using Anima2D;

namespace Shooting
{
    public class ColorManagerAnima2d : MonoBehaviour
    {
        //2D图片和Animation2D组件
        private SpriteRenderer[] SRList;
        private SpriteMeshInstance[] SMIList;

        //Transform
        private Transform transform;


        private void Awake()
        {
            transform = this.gameObject.transform;
            // GetComponentsInChildren also includes components on this object itself.
            SRList = transform.GetComponentsInChildren<SpriteRenderer>();
            SMIList = transform.GetComponentsInChildren<SpriteMeshInstance>();
        }

        public void SetColor(Color color)
        {
            for (int i = 0; i < SRList.Length; i++)
            {
                SRList[i].color = color;
            }
            for (int i = 0; i < SMIList.Length; i++)
            {
                SMIList[i].color = color;
            }
        }

        public void SetColorWithoutTrans(Color color)
        {
            for (int i = 0; i < SRList.Length; i++)
            {
                Color newColor = color;
                newColor.a = SRList[i].color.a;
                SRList[i].color = newColor;
            }
            for (int i = 0; i < SMIList.Length; i++)
            {
                Color newColor = color;
                newColor.a = SMIList[i].color.a;
                SMIList[i].color = newColor;
            }
        }

        public Color GetColor()
        {
            // Reads only one renderer, on the basis that all of them share the colour SetColor
            // gave them.
            if (SRList.Length > 0)
                return SRList[0].color;
            if (SMIList.Length > 0)
                return SMIList[0].color;
            return Color.white;
        }

        public void SetSortingOrder(int SortingOrder)
        {
            for (int i = 0; i < SRList.Length; i++)
            {
                SRList[i].sortingOrder = SortingOrder;
            }
            for (int i = 0; i < SMIList.Length; i++)
            {
                SMIList[i].sortingOrder = SortingOrder;
            }

        }

        public int GetSortingOrder()
        {
            if (SRList.Length > 0)
                return SRList[0].sortingOrder;
            if (SMIList.Length > 0)
                return SMIList[0].sortingOrder;
            return 0;
        }
    }
}
