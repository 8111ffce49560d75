/*
 * Uses Watch to time two ways of emptying a 100,000-item Vector2 list from the back, RemoveAt by
 * index versus Remove by value, and prints each duration. Start also puts the sprite field on the
 * SpriteRenderer and creates a GameObject carrying BaseObject. Test times a million calls of any
 * parameterless method.
 */
using System.Collections.Generic;
using UnityEngine;
using Shooting;

public class TestDelay : MonoBehaviour
{
    delegate void testMethord();
    Transform myTrans;
    Vector2 position;
    SpriteRenderer spriteRender;
    Sprite sprite;
    string name;
    Rect rect = new Rect(0, 0, 100, 100);
    // Start is called before the first frame update
    void Start()
    {
        myTrans = transform;
        spriteRender = GetComponent<SpriteRenderer>();
        position = new Vector2();
        spriteRender.sprite = sprite;

        GameObject go = new GameObject();
        go.AddComponent<BaseObject>();
        List<Vector2> ls = new List<Vector2>();

        int counter = 100000;
        Watch watch = new Watch();

        watch.Start();
        for (int i = 0; i < counter; i++)
        {
            ls.Add(new Vector2());
        }
        for (int i = counter - 1; i >= 0; i--)
        {
            ls.RemoveAt(i);
        }
        print(watch.GetDuration());

        watch.Start();
        for (int i = 0; i < counter; i++)
        {
            ls.Add(new Vector2());
        }
        for (int i = counter - 1; i >= 0; i--)
        {
            // Remove searches from the front for an equal value. Every element is a zero Vector2,
            // so it always matches index 0 and shifts the rest down, whereas RemoveAt at the end
            // shifts nothing.
            ls.Remove(ls[i]);
        }
        print(watch.GetDuration());
    }
    void Test(testMethord methord)
    {
        Watch watch = new Watch();
        int counter = 1000000;
        int i = 0;
        // One call runs before the watch starts, so first-call cost is left out of the timing.
        methord();
        watch.Start();
        while (i++ < counter)
        {
            methord();
        }
        print(watch.GetDuration());
    }

}
