using UnityEngine;

public class ElfFly : MonoBehaviour
{
    private int time = 0;
    Transform transform;
    private float y;

    // Start is called before the first frame update
    void Start()
    {
        transform = this.gameObject.transform;
        y = transform.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        time++;
        Vector2 pos = transform.localPosition;
        // Bobs 0.2 units around the starting y, with a period of 180 frames.
        transform.localPosition = new Vector3(pos.x, y + 0.2f * Mathf.Sin((time / 180.0f) * 3.1415926f * 2));
    }
}
