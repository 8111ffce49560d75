/*
 * Each frame, fires Way (7) bullets spread evenly around a circle from this object, with the
 * circle's starting angle spinning ever faster. Start loads the bullet prefab and builds a
 * centre-pivoted sprite. Update gives each new bullet that sprite, half scale, and an angle and
 * speed on its BulletScript.
 */
using UnityEngine;

public class Emit : MonoBehaviour
{

    public GameObject Bullet;
    public static int BulletCount;
    float AngularVelocity;
    float EmitDirection;
    int Way = 7;
    Texture texture;
    Sprite sprite;
    void Start()
    {
        Bullet = Resources.Load<GameObject>("GameObject/SpritObject");
        texture = Resources.Load<Texture>("Image/yezi");
        Texture2D tex = Resources.Load<Texture2D>("Image/yezi"); 
        sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0.5f,0.5f));
    }
    void Update()
    {
        // AngularVelocity grows by 0.001 every frame and is added to EmitDirection, so the spin
        // accelerates. After three frames the direction is 0.001 + 0.002 + 0.003 = 0.006 rad.
        AngularVelocity += 0.001f;
        EmitDirection += AngularVelocity;
        for (int i = 0; i < Way; i++)
        {
            GameObject bullet = Instantiate(Bullet);
            bullet.transform.position = transform.position;
            bullet.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            BulletScript script = bullet.GetComponent<BulletScript>();
            // Bullets are 2π/Way apart, which for 7 ways is about 0.898 rad, or 51.4°.
            script.Direction = EmitDirection + i * Mathf.PI * 2 / Way;
            script.Velocity = 4.0f / 1000;
            SpriteRenderer sr = bullet.GetComponent<SpriteRenderer>();
            sr.sprite = sprite;
        }
    }
}
