using System.Collections.Generic;
using UnityEngine;
using Anima2D;
public class Anima2dStateCtrl : MonoBehaviour
{
    public List<SpriteMeshAnimation> ClothStateList;
    public int StateIndex=0;

    void Update()
    {
        // Null or destroyed entries are skipped, so the entries after them still get the frame.
        try
        {
            for (int i = 0; i < ClothStateList.Count; i++)
            {
                if (ClothStateList[i] != null)
                    ClothStateList[i].frame = StateIndex;
            }
        }
        catch { }

    }
}
