/*
 * Moves the player's plane each frame from arrow and shift keys read through KClass, keeps it
 * inside a fixed play area, and sets left and right animation flags. GamePosition converts between
 * Unity world units and game units at 100 per unit, so speeds and bounds are in game units. Update
 * runs three steps in order: movement, clamping, then TextureCtrl, which reads the Vx left by
 * movement.
 */
using System.Xml.Serialization;
using UnityEngine;
using static Shooting.GlobalDataPackage;

public class BaseMyPlane2 : MonoBehaviour
{
    #region 基本参数
    private int HighSpeed = 5;
    private int LowSpeed = 2;
    /// <summary>
    /// Reading multiplies the world position by 100 and writing divides it by 100, so a world x of
    /// 3.2 reads as 320, the right edge. Writing a Vector2 sets z to 0.
    /// </summary>
    public Vector2 GamePosition
    {
        get { return transform.position * 100; }
        set { transform.position = value / 100; }
    }
    private float Vx;
    private float Vy;
    private bool SlowMove;
    #endregion
    #region StartUpdate

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        #region 玩家移动方式
        // Velocities are reset every frame, so movement stops as soon as the keys are released.
        // Holding opposite keys cancels to zero.
        Vx = 0;
        Vy = 0;
        SlowMove = KClass.Key_Shift;
        int speed = SlowMove == true ? LowSpeed : HighSpeed;
        if (KClass.ArrowUp)
        { Vy += speed; }
        if (KClass.ArrowDown)
        { Vy -= speed; }
        if (KClass.ArrowLeft)
        { Vx -= speed; }
        if (KClass.ArrowRight)
        { Vx += speed; }
        // Diagonals scale both axes by 0.71, about 1/√2. At speed 5 each axis becomes 3.55, for a
        // total of about 5.02, which roughly matches straight-line speed.
        if (Vx != 0 && Vy != 0)
        {
            Vx *= 0.71f;
            Vy *= 0.71f;
        }
        GamePosition += new Vector2(Vx, Vy);//加计算的矢量。
        #endregion
        #region 边块检测
        int GamePosMaxX = 320;
        int GamePosMaxY = 240;
        // The clamp range is ±320 by ±240 game units, which is ±3.2 by ±2.4 world units. Each axis
        // is checked separately, so a corner clamps both.
        if (GamePosition.x < -GamePosMaxX)
        {
            GamePosition = new Vector3(-GamePosMaxX, GamePosition.y, 0);
        }
        else if (GamePosition.x > GamePosMaxX)
        {
            GamePosition = new Vector3(GamePosMaxX, GamePosition.y, 0);
        }

        if (GamePosition.y < -GamePosMaxY)
        {
            GamePosition = new Vector3(GamePosition.x, -GamePosMaxY, 0);
        }
        else if (GamePosition.y > GamePosMaxY)
        {
            GamePosition = new Vector3(GamePosition.x, GamePosMaxY, 0);
        }
        #endregion

        #region 玩家动画
        TextureCtrl();
        #endregion
    }
    #endregion

    #region Function

    /// <summary>
    /// Both flags are cleared first, so at most one is true, and neither when Vx is 0. Clamping
    /// never changes Vx, so the plane still animates while pressed against a wall.
    /// </summary>
    private void TextureCtrl()
    {
        Animator animator = GetComponent<Animator>();
        animator.SetBool("Right", false);
        animator.SetBool("Left", false);
        if (Vx < 0)
        {
            animator.SetBool("Left", true);
        }
        else if (Vx > 0)
        {
            animator.SetBool("Right", true);
        }
    }
    #endregion
}
