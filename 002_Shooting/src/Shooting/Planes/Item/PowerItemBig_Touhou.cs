/*
 * A big power item that, when a hit check finds it touching the player's plane, disposes itself
 * and adds a whole level of Power.
 */
namespace Shooting.Planes.Item
{
    /// <summary>
    /// Big power item: +100 Power, one level.
    /// </summary>
    public class PowerItemBig_Touhou : BaseItem_Touhou
    {
        public PowerItemBig_Touhou()
        { }

        public override void Init()
        {
            base.Init();
            TxtureObject = SpriteManager.Instance.GetSprite("RedPointBig");
            Region = 8;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                Dispose();
                // The Power setter clamps to 400, so at 350 this gives only 50.
                MyPlane.Power += 100;
                SoundManager.Instance.SoundPlay("se_item00.wav", GamePosition.x / BoundRect.width);
            }
        }
    }
}
