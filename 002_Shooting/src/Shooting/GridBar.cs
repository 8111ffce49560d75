/*
 * Draws a value as a row of cells. Start lines the cells up DeltaX apart from the local origin,
 * and every frame the leading share CurrentValue / MaxValue is painted white and the rest
 * DisableColor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Shooting
{
    public class GridBar : MonoBehaviour
    {
        public float CurrentValue;
        public float MaxValue = 10;
        public List<GameObject> GridList;
        public Color DisableColor = Color.gray;
        public float DeltaX;

        void Start()
        {
            float x = 0;
            float y = 0;
            for (int i = 0; i < GridList.Count; i++)
            {
                GridList[i].transform.localPosition = new Vector3(x, y);
                x += DeltaX;
            }
            SetGridColor();
        }

        void Update()
        {
            SetGridColor();
        }

        void SetGridColor()
        {
            // A zero or negative maximum is skipped, and the colors stay as they were.
            if (MaxValue <= 0)
            {
                return;
            }

            // The result is truncated toward zero: 70 of 100 over 10 cells gives 7 white cells,
            // and 75 also gives 7.
            int cur = (int)(CurrentValue / MaxValue * GridList.Count);
            for (int i = 0; i < GridList.Count; i++)
            {
                Color color = i < cur ? Color.white : DisableColor;
                GridList[i].GetComponent<SpriteRenderer>().color = color;
            }
        }
    }
}
