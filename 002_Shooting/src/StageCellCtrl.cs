/*
 * Colors a stage cell each frame by its State. Start gives the cell its own copy of the material,
 * so these color writes land on that copy.
 */
using UnityEngine;

public class StageCellCtrl : MonoBehaviour
{
    Material Mat;
    public enum StageState
    {
        Locked, Challangeable, Clear
    }
    int time = 0;
    public Color
        ColorLocked, ColorChallangeable, ColorClear;
    public StageState State;
    // Start is called before the first frame update
    void Start()
    {
        var meshRenderer = GetComponent<MeshRenderer>();
        Mat = Material.Instantiate(meshRenderer.material);
        meshRenderer.material = Mat;
    }

    // Update is called once per frame
    void Update()
    {
        time++;
        switch (State)
        {
            case StageState.Locked:
                Mat.color = ColorLocked;
                break;
            case StageState.Challangeable:
                // The blend factor (sin(2π·time/90) + 1) / 2 repeats every 90 frames: 0.5 at frame
                // 0, 1 at 22.5 and 0 at 67.5.
                Mat.color = Color.Lerp(ColorLocked, ColorChallangeable, (Mathf.Sin(Mathf.PI * 2 * time / 90) + 1) / 2);
                break;
            case StageState.Clear:
                Mat.color = ColorClear;
                break;
            default:
                break;
        }

    }
}
