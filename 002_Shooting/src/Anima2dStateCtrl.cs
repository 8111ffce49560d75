using System.Collections.Generic;
using UnityEngine;
using Anima2D;
public class Anima2dStateCtrl : MonoBehaviour
{
    public List<SpriteMeshAnimation> ClothStateList;
    public int StateIndex=0;

    void Update()
    {
        // Exceptions are swallowed, so entries after a failing one keep their old frame.
        try
        {
            for (int i = 0; i < ClothStateList.Count; i++)
            {
                ClothStateList[i].frame = StateIndex;
            }
        }
        catch { }

    }
}
