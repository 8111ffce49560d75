/*
 * Builds gameplay objects on request by cloning prefabs assigned in the inspector, then adding or
 * fetching a behaviour component and setting its fields before calling its MyStart. Awake
 * publishes the component through the static Instance, which is how callers reach the Generate_
 * methods. GenerateCathe pre-builds queues of parked objects. The begin-bullet, end-bullet and
 * most item generators dequeue from those queues first and instantiate only when a queue is empty.
 * Pooled objects are reused by setting GamePosition and PositionChanged rather than their
 * transform. Positions passed to Unity directly are converted from game units to world units by
 * dividing by 100 and flipping y.
 */
using System.Collections.Generic;
using UnityEngine;
using Shooting.Planes.Item;
using Shooting.Planes.Bullet;
using StoryData;
using Shooting.Planes.Effect;
using Shooting.Planes.CS;

namespace Shooting
{
    public class ObjectManager : MonoBehaviour
    {

        /// <summary>
        /// Null until Awake runs. Awake overwrites it without any duplicate check, so the last
        /// ObjectManager to wake is the one callers reach.
        /// </summary>
        public static ObjectManager Instance = null;

        /// <summary>
        /// 基礎物件
        /// </summary>
        public GameObject BaseObject;

        /// <summary>
        /// 直線雷射 物件
        /// </summary>
        public GameObject StraightLaser;

        /// <summary>
        /// 曲線雷射 物件
        /// </summary>
        public GameObject BlendLaser;

        /// <summary>
        /// 子彈消除 物件
        /// </summary>
        public GameObject EndEffect;

        /// <summary>
        /// AbsorbPoint 物件
        /// </summary>
        public GameObject BackFire;

        /// <summary>
        /// 大爆炸
        /// </summary>
        public GameObject EndEnemyParticle;

        /// <summary>
        /// Prefab that must already carry an EndBoss component, because Generate_EndBoss fetches it
        /// with GetComponent instead of adding one.
        /// </summary>
        public GameObject EndBoss;
        /// <summary>
        /// Prefab that must already carry an EndBossSmall component, which Generate_EndBossSmall
        /// fetches.
        /// </summary>
        public GameObject EndBossSmall;

        /// <summary>
        /// 集氣特效
        /// </summary>
        public GameObject EnergeCharge;

        /// <summary>
        /// Prefab that must already carry an EffectExplosion component, which Generate_Explosion
        /// fetches and configures.
        /// </summary>
        public GameObject Explosion;

        /// <summary>
        /// 淡出背景
        /// </summary>
        public GameObject BackgoundFadeOut;

        /// <summary>
        /// 淡入介面
        /// </summary>
        public GameObject InterfaceFadeIn;

        /// <summary>
        /// 分數物件
        /// </summary>
        public GameObject ScoreObject;

        public GameObject StageClearBonus;

        /// <summary>
        /// Default prefab for Generate_Story(string). It must carry a BaseStory component.
        /// </summary>
        public GameObject Story;

        public GameObject PauseMenu;
        public GameObject GameOverMenu;
        public GameObject GameSetMenu;
        public GameObject ScoreSaverMenu;

        public GameObject Fragture;

        /// <summary>
        /// Instantiated by GenerateBossAppear at the boss's converted world position.
        /// </summary>
        public GameObject BossGenerater;

        /// <summary>
        /// FadeIn
        /// </summary>
        public GameObject FadeIn;

        /// <summary>
        /// FadeOut
        /// </summary>
        public GameObject FadeOut;

        /// <summary>
        /// SpellTitle
        /// </summary>
        public GameObject SpellTitle;

        public GameObject SpellAttackText;

        /// <summary>
        /// Boss資料
        /// </summary>
        public GameObject SCBText;

        /// <summary>
        /// 音樂資料
        /// </summary>
        public GameObject MusicName;

        #region 物件集區

        /// <summary>
        /// 物件集區
        /// </summary>
        public Queue<EndBullet> Cathe_EndBullet = new Queue<EndBullet>();

        /// <summary>
        /// GenerateCathe fills this with 500 entries, and Generate_BeginBullet drains it.
        /// </summary>
        public Queue<BeginBullet> Cathe_BeginBullet = new Queue<BeginBullet>();

        public Queue<BaseEffect> Cathe_Effect = new Queue<BaseEffect>();

        /// <summary>
        /// GenerateCathe fills this with 2000 bullets, each tagged with its enqueue order in
        /// catheIndex. No method in this class dequeues from it.
        /// </summary>
        public Queue<BaseBullet_CS> Cathe_Bullet = new Queue<BaseBullet_CS>();

        /// <summary>
        /// GenerateCathe does not fill this queue or Cathe_GoldSmall, so Generate_Item instantiates
        /// gold items until something enqueues into them.
        /// </summary>
        public Queue<GoldItem> Cathe_Gold = new Queue<GoldItem>();

        public Queue<GoldItem_Small> Cathe_GoldSmall = new Queue<GoldItem_Small>();

        /// <summary>
        /// GenerateCathe fills this with 500 entries. Generate_Item drains it for
        /// ItemType.BluePoint.
        /// </summary>
        public Queue<ScoreItem_Touhou> Cathe_BlueItem = new Queue<ScoreItem_Touhou>();

        /// <summary>
        /// GenerateCathe fills this with 300 entries. Generate_Item drains it for
        /// ItemType.RedPoint.
        /// </summary>
        public Queue<PowerItem_Touhou> Cathe_RedItem = new Queue<PowerItem_Touhou>();

        /// <summary>
        /// GenerateCathe fills this with 1000 entries. Generate_Item drains it for
        /// ItemType.GreenPoint.
        /// </summary>
        public Queue<ScoreItem_Touhou2> Cathe_GreenItem = new Queue<ScoreItem_Touhou2>();

        #endregion

        private void Awake()
        {
            // No MyStart or pool filling happens here. GenerateCathe has to be called separately
            // before the pools hold anything.
            Instance = this;
        }

        /// <summary>
        /// Creates 500 + 1500 + 2000 + 500 + 300 + 1000 = 5800 objects in one call. Each filled
        /// queue is replaced by a new one, so objects still in an old queue stay in the scene but
        /// are no longer reachable through it. Calling this twice therefore doubles the live object
        /// count.
        /// </summary>
        public void GenerateCathe()
        {
            Cathe_BeginBullet = new Queue<BeginBullet>();
            for (int i = 0; i < 500; i++)
            {
                BeginBullet data = Instantiate(BaseObject).AddComponent<BeginBullet>();
                Cathe_BeginBullet.Enqueue(data);
                // Parks the unused object at world (0, -20, 0). When it is taken, the generator
                // sets GamePosition and PositionChanged instead of touching the transform.
                data.transform.position = new Vector3(0, -20, 0);
            }

            Cathe_EndBullet = new Queue<EndBullet>();
            for (int i = 0; i < 1500; i++)
            {
                // End bullets come from the EndEffect prefab, which already holds the EndBullet
                // component. Begin bullets instead get their component added onto a BaseObject
                // clone.
                EndBullet data = Instantiate(EndEffect).GetComponent<EndBullet>();
                Cathe_EndBullet.Enqueue(data);
                data.transform.position = new Vector3(0, -20, 0);

            }

            Cathe_Bullet = new Queue<BaseBullet_CS>();
            for (int i = 0; i < 2000; i++)
            {
                // The cast holds because the Bullet case of Generate_ObjectCS always adds a
                // BaseBullet_CS.
                BaseBullet_CS data = (BaseBullet_CS)Generate_ObjectCS(CSObjectType.Bullet);
                Cathe_Bullet.Enqueue(data);
                data.transform.position = new Vector3(0, -20, 0);
                // Records the slot number, which runs from 0 to 1999.
                data.catheIndex = i;
            }

            Cathe_BlueItem = new Queue<ScoreItem_Touhou>();
            for (int i = 0; i < 500; i++)
            {
                // Each item is a fresh BaseObject clone with the item component added. No MyStart
                // runs until Generate_Item hands it out.
                GameObject obj = Instantiate(BaseObject);
                ScoreItem_Touhou data = obj.AddComponent<ScoreItem_Touhou>();
                Cathe_BlueItem.Enqueue(data);
                data.transform.position = new Vector3(0, -20, 0);
            }

            Cathe_RedItem = new Queue<PowerItem_Touhou>();
            for (int i = 0; i < 300; i++)
            {
                GameObject obj = Instantiate(BaseObject);
                PowerItem_Touhou data = obj.AddComponent<PowerItem_Touhou>();
                Cathe_RedItem.Enqueue(data);
                data.transform.position = new Vector3(0, -20, 0);
            }

            Cathe_GreenItem = new Queue<ScoreItem_Touhou2>();
            for (int i = 0; i < 1000; i++)
            {
                GameObject obj = Instantiate(BaseObject);
                ScoreItem_Touhou2 data = obj.AddComponent<ScoreItem_Touhou2>();
                Cathe_GreenItem.Enqueue(data);
                data.transform.position = new Vector3(0, -20, 0);
            }
        }

        #region 產生物件

        public BaseObject Generate_BaseObj()
        {
            // Passes a null texture name, so the sprite comes from whatever
            // SpriteManager.GetSprite returns for null. The object sits at game origin, at rest.
            return Generate_BaseObj(null, Vector2.zero, 0, 0);
        }

        public BaseObject Generate_BaseObj(string TextureName, Vector2 GamePos, float Velocity = 0, float Direction = 0)
        {
            // Never pooled: every call clones the prefab and adds a new BaseObject component.
            GameObject gameObj = Instantiate(this.BaseObject);
            BaseObject baseObj = gameObj.AddComponent<BaseObject>();
            baseObj.TxtureObject = SpriteManager.Instance.GetSprite(TextureName);
            baseObj.GamePosition = GamePos;
            baseObj.Velocity = Velocity;
            baseObj.Direction = Direction;
            return baseObj;
        }

        /// <summary>
        /// Active defaults to false. The texture is assigned only when a name is given, so a null
        /// name leaves TxtureObject at its default.
        /// </summary>
        public BaseEffect Generate_BaseEffect(Vector2 GamePosition, string TextureName = null, float Velocity = 0, float Direction = 0, bool Active = false)
        {
            GameObject gameObj = Instantiate(this.BaseObject);
            BaseEffect data = gameObj.AddComponent<BaseEffect>();
            data.GamePosition = GamePosition;

            if (TextureName != null)
                data.TxtureObject = SpriteManager.Instance.GetSprite(TextureName);

            data.Velocity = Velocity;
            data.Direction = Direction;
            data.Active = Active;
            return data;
        }

        public BaseObject Generate_BulletRemover(Vector2 GamePosition)
        {
            GameObject gameObj = Instantiate(this.BaseObject);
            // GamePosition is set before MyStart so that MyStart runs with the final position. The
            // same order holds in every generator here that calls MyStart.
            BulletRemover baseObj = gameObj.AddComponent<BulletRemover>();
            baseObj.GamePosition = GamePosition;
            baseObj.MyStart();
            return baseObj;
        }

        public BaseObject Generate_BulletRemover2(Vector2 GamePosition)
        {
            GameObject gameObj = Instantiate(this.BaseObject);
            BulletRemover2 baseObj = gameObj.AddComponent<BulletRemover2>();
            baseObj.GamePosition = GamePosition;
            baseObj.MyStart();
            return baseObj;
        }

        public BaseObject Generate_BulletRemover_Small(Vector2 GamePosition)
        {
            GameObject gameObj = Instantiate(this.BaseObject);
            BulletRemover_Small baseObj = gameObj.AddComponent<BulletRemover_Small>();
            baseObj.GamePosition = GamePosition;
            // The life time is fixed at 6 rather than taken from the caller.
            baseObj.LifeTime = 6;
            baseObj.MyStart();
            return baseObj;
        }

        public BaseObject Generate_BulletPauser(int LifeTime)
        {
            GameObject gameObj = Instantiate(this.BaseObject);
            BulletPauser baseObj = gameObj.AddComponent<BulletPauser>();
            // Clamps the requested life time into 0..6. For example, 10 becomes 6 and -3 becomes
            // 0. No position is set.
            LifeTime = Mathf.Clamp(LifeTime, 0, 6);
            baseObj.LifeTime = LifeTime;
            baseObj.MyStart();
            return baseObj;
        }

        public BaseEffect Generate_EndBullet(Vector2 GamePosition, BulletColorType ColorType, int Size, float BulletScale)
        {
            // The pooled path also sets PositionChanged and calls SetEnable(true). The fresh path
            // skips both, since it only sets GamePosition on a new clone.
            if (Cathe_EndBullet.Count > 0)
            {
                EndBullet data = Cathe_EndBullet.Dequeue();
                data.GamePosition = GamePosition;
                data.PositionChanged = true;
                data.SetType(ColorType, Size, BulletScale);
                data.SetEnable(true);
                data.MyStart();
                return data;
            }
            else
            {
                GameObject gameObj = Instantiate(EndEffect);
                EndBullet data = gameObj.GetComponent<EndBullet>();
                data.GamePosition = GamePosition;
                data.SetType(ColorType, Size, BulletScale);
                data.MyStart();
                return data;
            }
        }

        public BaseEffect Generate_EndBullet(Vector2 GamePosition, int ColorType, int Size, float BulletScale)
        {
            // The int is cast straight to BulletColorType with no range check, so a value with no
            // matching enum member passes through unchanged.
            return Generate_EndBullet(GamePosition, (BulletColorType)ColorType, Size, BulletScale);
        }

        public BaseEffect Generate_BeginBullet(Vector2 GamePosition, BulletColorType ColorType, int Size, float BulletScale, bool Active)
        {
            // Both paths fix LifeTime at 8. The name records the source: "BeginC" for a pooled
            // object and "BeginO" for a new one. Unlike Generate_EndBullet, the pooled path here
            // does not call SetEnable.
            if (Cathe_BeginBullet.Count > 0)
            {
                BeginBullet data = Cathe_BeginBullet.Dequeue();
                data.GamePosition = GamePosition;
                data.PositionChanged = true;
                data.Active = Active;
                data.SetType(ColorType, Size, BulletScale);
                data.LifeTime = 8;
                data.name = "BeginC";
                data.MyStart();
                return data;
            }
            else
            {
                GameObject gameObj = Instantiate(BaseObject);
                BeginBullet data = gameObj.AddComponent<BeginBullet>();
                data.GamePosition = GamePosition;
                data.Active = Active;
                data.SetType(ColorType, Size, BulletScale);
                data.LifeTime = 8;
                data.MyStart();
                data.name = "BeginO";
                return data;
            }
        }

        public BaseEffect Generate_BeginBullet(Vector2 GamePosition, int ColorType, int Size, float BulletScale, bool Active)
        {
            return Generate_BeginBullet(GamePosition, (BulletColorType)ColorType, Size, BulletScale, Active);
        }

        public void Generate_EndEnemyParticle(Vector2 GamePosition, Color color)
        {
            GameObject gameObj = Instantiate(EndEnemyParticle);
            // Game to world conversion: game (200, 300) becomes world (2, -3).
            gameObj.transform.position = new Vector2(GamePosition.x / 100, -GamePosition.y / 100);
            ParticleSystem ps = gameObj.GetComponent<ParticleSystem>();
            // MainModule is a struct, but assigning through the copy still changes the particle
            // system it came from.
            ParticleSystem.MainModule particle = ps.main;
            // Alpha is forced to 0.6 whatever the caller passed. The particle object is destroyed
            // one second later and is never pooled.
            color.a = 0.6f;
            particle.startColor = color;
            GameObject.Destroy(gameObj, 1f);
        }

        public BaseEffect Generate_EndBoss(Color Color1, Color Color2, EndBoss.EndActionCallBack EndAction)
        {
            GameObject gameObj = Instantiate(EndBoss);
            EndBoss data = gameObj.GetComponent<EndBoss>();
            data.Color1 = Color1;
            data.Color2 = Color2;
            // The callback is stored before MyStart, so it is in place before the effect starts.
            data.EndAction = EndAction;
            data.MyStart();
            return data;
        }

        public BaseEffect Generate_EndBossSmall(Color Color1, Color Color2, EndBossSmall.EndActionCallBack EndAction)
        {
            GameObject gameObj = Instantiate(EndBossSmall);
            EndBossSmall data = gameObj.GetComponent<EndBossSmall>();
            data.Color1 = Color1;
            data.Color2 = Color2;
            data.EndAction = EndAction;
            data.MyStart();
            return data;
        }

        public BaseEffect Generate_Explosion(Color EffectColor, Vector2 GamePosition)
        {
            GameObject gameObj = Instantiate(Explosion);
            EffectExplosion data = gameObj.GetComponent<EffectExplosion>();
            data.GamePosition = GamePosition;
            data.EffectColor = EffectColor;
            data.MyStart();
            return data;
        }

        public BaseEffect Generate_EnergyCharge(Color EffectColor, Vector2 GamePosition)
        {
            GameObject gameObj = Instantiate(EnergeCharge);
            // Uses the EnergeCharge prefab but fetches an EffectExplosion component and configures
            // it exactly like Generate_Explosion. The prefab must carry that component.
            EffectExplosion data = gameObj.GetComponent<EffectExplosion>();
            data.GamePosition = GamePosition;
            data.EffectColor = EffectColor;
            data.MyStart();
            return data;
        }

        public BaseEffect Generate_FullPic(string Name, bool HiRes = true)
        {
            // Places the picture 60 game units past the stage's yMax edge. For example, yMax 480
            // gives (0, 540). This requires GlobalDataPackage.PresentStageData to be set.
            return Generate_FullPic(Name, new Vector2(0, GlobalDataPackage.PresentStageData.BoundRect.yMax + 60), HiRes);
        }

        public BaseEffect Generate_FullPic(string Name, Vector2 GamePosition, bool HiRes = true)
        {
            GameObject gameObj = Instantiate(this.BaseObject);
            FullPic data = gameObj.AddComponent<FullPic>();
            data.TxtureObject = SpriteManager.Instance.GetSprite(Name);
            data.GamePosition = GamePosition;
            data.HiRes = HiRes;
            data.name = "FullPic";
            data.MyStart();
            // SoundManager strips the extension, so this plays the clip named "se_cat00". It plays
            // on every call.
            SoundManager.Instance.SoundPlay("se_cat00.wav");
            return data;
        }

        public TransitionCtrl GenerateFadeIn(int TransitionTime = 150, int TexID = 0)
        {
            // Fields are set after Instantiate returns, so an Awake on the prefab still sees the
            // prefab's own values. No MyStart is called here.
            TransitionCtrl data = Instantiate(FadeIn).GetComponent<TransitionCtrl>();
            data.TransitionTime = TransitionTime;
            data.TexID = TexID;
            return data;
        }

        public TransitionCtrl GenerateFadeOut(int TransitionTime = 150, int TexID = 0)
        {
            TransitionCtrl data = Instantiate(FadeOut).GetComponent<TransitionCtrl>();
            data.TransitionTime = TransitionTime;
            data.TexID = TexID;
            return data;
        }

        public ItemScore GenerateItemScore(Vector2 GamePosition, long ScoreValue)
        {
            // Defaults the text colour to white, (255, 255, 255).
            return GenerateItemScore(GamePosition, ScoreValue, new MyColor(255, 255, 255));
        }

        public ItemScore GenerateItemScore(Vector2 GamePosition, long ScoreValue, MyColor ColorValue)
        {
            GameObject gameObj = Instantiate(ScoreObject);
            ItemScore data = gameObj.GetComponent<ItemScore>();
            data.GamePosition = GamePosition;
            data.ColorValue = ColorValue;
            data.ScoreValue = ScoreValue;
            data.MyStart();
            return data;
        }

        public void GenerateBossAppear(Vector2 GamePosition)
        {
            // Converts game units to world units the same way as Generate_EndEnemyParticle.
            Instantiate(BossGenerater, new Vector3(GamePosition.x / 100, -GamePosition.y / 100), new Quaternion(0, 0, 0, 0));
        }

        /// <summary>
        /// Always creates a new object, with no position, setup or MyStart, so the caller must
        /// configure the bullet. Unlisted types fall back to Bullet_ButterFly, the same as the
        /// ButterFly case.
        /// </summary>
        public BaseBullet_Touhou Generate_Bullet(BulletType Type)
        {
            GameObject GameObj = Instantiate(BaseObject);
            switch (Type)
            {
                case BulletType.Normal:
                    return GameObj.AddComponent<BaseBullet_Touhou>();
                case BulletType.ButterFly:
                    return GameObj.AddComponent<Bullet_ButterFly>();
                case BulletType.SwordWave:
                    return GameObj.AddComponent<Bullet_SwordWave>();
                case BulletType.ThunderBall:
                    return GameObj.AddComponent<Bullet_ThunderBall>();
                case BulletType.FireBall:
                    return GameObj.AddComponent<Bullet_FireBall>();
                case BulletType.Bullet_Touhou_01:
                    return GameObj.AddComponent<Bullet_Touhou_01>();
                default:
                    return GameObj.AddComponent<Bullet_ButterFly>();
            }
        }

        public BaseItem Generate_Item(Vector2 GamePosition, ItemType Type)
        {
            GameObject GameObj;
            BaseItem Item;
            // RedPoint, BluePoint, GreenPoint, Gold and GoldSmall try their queue first. All other
            // types always instantiate, and any unlisted type becomes a ScoreItem_Touhou2.
            switch (Type)
            {
                case ItemType.RedPoint:
                    if (Cathe_RedItem.Count > 0)
                    {
                        Item = Cathe_RedItem.Dequeue();
                        Item.GamePosition = GamePosition;
                        Item.PositionChanged = true;
                    }
                    else
                    {
                        GameObj = Instantiate(BaseObject);
                        Item = GameObj.AddComponent<PowerItem_Touhou>();
                    }
                    break;
                case ItemType.BluePoint:
                    if (Cathe_BlueItem.Count > 0)
                    {
                        Item = Cathe_BlueItem.Dequeue();
                        Item.GamePosition = GamePosition;
                        Item.PositionChanged = true;
                    }
                    else
                    {
                        GameObj = Instantiate(BaseObject);
                        Item = GameObj.AddComponent<ScoreItem_Touhou>();
                    }
                    break;
                case ItemType.RedPointBig:
                    GameObj = Instantiate(BaseObject);
                    Item = GameObj.AddComponent<PowerItemBig_Touhou>();
                    break;
                case ItemType.GreenPoint:
                    if (Cathe_GreenItem.Count > 0)
                    {
                        Item = Cathe_GreenItem.Dequeue();
                        Item.GamePosition = GamePosition;
                        Item.PositionChanged = true;
                    }
                    else
                    {
                        GameObj = Instantiate(BaseObject);
                        Item = GameObj.AddComponent<ScoreItem_Touhou2>();
                    }
                    break;
                case ItemType.Gold:
                    if (Cathe_Gold.Count > 0)
                    {
                        Item = Cathe_Gold.Dequeue();
                        Item.GamePosition = GamePosition;
                        Item.PositionChanged = true;
                    }
                    else
                    {
                        GameObj = Instantiate(BaseObject);
                        Item = GameObj.AddComponent<GoldItem>();
                    }
                    break;
                case ItemType.GoldSmall:
                    if (Cathe_GoldSmall.Count > 0)
                    {
                        Item = Cathe_GoldSmall.Dequeue();
                        Item.GamePosition = GamePosition;
                        Item.PositionChanged = true;
                    }
                    else
                    {
                        GameObj = Instantiate(BaseObject);
                        Item = GameObj.AddComponent<GoldItem_Small>();
                    }
                    break;
                case ItemType.Exp:
                    GameObj = Instantiate(BaseObject);
                    Item = GameObj.AddComponent<ExpItem>();
                    break;
                case ItemType.LifeItem:
                    GameObj = Instantiate(BaseObject);
                    Item = GameObj.AddComponent<LifeItem_Touhou>();
                    break;
                case ItemType.SpellItem:
                    GameObj = Instantiate(BaseObject);
                    Item = GameObj.AddComponent<SpellItem_Touhou>();
                    break;
                default:
                    GameObj = Instantiate(BaseObject);
                    Item = GameObj.AddComponent<ScoreItem_Touhou2>();
                    break;
            }
            // Fresh items get their position only here, while pooled ones get it twice.
            // PositionChanged is set only for pooled items. MyStart runs for every path.
            Item.GamePosition = GamePosition;
            Item.MyStart();
            return Item;
        }

        public BaseObject_CS Generate_ObjectCS(CSObjectType Type)
        {
            GameObject GameObj;
            BaseObject_CS Object;
            // Both laser cases clone their own prefabs and fetch the component. Every other case
            // adds its component to a BaseObject clone. No MyStart is called, so the caller starts
            // the object.
            switch (Type)
            {
                case CSObjectType.BaseObject:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<BaseObject_CS>();
                    break;
                case CSObjectType.Emitter:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<BaseEmitter_CS>();
                    // Emitters start with Time set to 1. No other case sets Time here.
                    Object.Time = 1;
                    break;
                case CSObjectType.Bullet:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<BaseBullet_CS>();
                    break;
                case CSObjectType.StraightLaser:
                    GameObj = Instantiate(StraightLaser);
                    Object = GameObj.GetComponent<BaseStraightLaser_CS>();
                    break;
                case CSObjectType.RadialLaser:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<BaseRadialLaser_CS>();
                    break;
                case CSObjectType.BendLaser:
                    GameObj = Instantiate(BlendLaser);
                    Object = GameObj.GetComponent<BaseBendLaser_CS>();
                    break;
                case CSObjectType.Effcet:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<BaseEffect_CS>();
                    break;
                case CSObjectType.Affecter:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<BaseCover_CS>();
                    break;
                case CSObjectType.CSEmitterController:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<CSEmitterController>();
                    break;
                default:
                    GameObj = Instantiate(BaseObject);
                    Object = GameObj.AddComponent<BaseObject_CS>();
                    break;
            }
            return Object;
        }

        public CSEmitterController Generate_CSController(CS_Data Data, Vector2 BasePoint, bool BossBinding = false, bool OnRoad = false)
        {
            GameObject GameObj = Instantiate(BaseObject);
            CSEmitterController Controller = GameObj.AddComponent<CSEmitterController>();
            Controller.CSData = Data;
            Controller.BossBinding = BossBinding;
            Controller.OnRoad = OnRoad;
            Controller.BaseGamePosition = BasePoint;
            Controller.MyStart();
            return Controller;
        }

        public CSEmitterController Generate_CSController(CS_Data Data, bool BossBinding, bool OnRoad)
        {
            // Uses the base point (0, -90) in game units.
            return Generate_CSController(Data, new Vector2(0, -90), BossBinding, OnRoad);
        }

        public BaseStory Generate_Story(string FileName)
        {
            // The path is a plain concatenation with no separator added. For example, StoryPath
            // "Story/" and "s1.txt" give "Story/s1.txt". The data is loaded before MyStart runs.
            string FilePath = GlobalDataPackage.PresentStageData.StoryPath + FileName;
            GameObject GameObj = Instantiate(Story);
            BaseStory story = GameObj.GetComponent<BaseStory>();
            story.SData = StoryDataPackage.Load(FilePath);
            story.MyStart();
            return story;
        }

        /// <summary>
        /// The Story parameter hides the Story field, so this overload clones the caller's prefab
        /// and ignores the inspector one.
        /// </summary>
        public BaseStory Generate_Story(GameObject Story, string FileName)
        {
            string FilePath = GlobalDataPackage.PresentStageData.StoryPath + FileName;
            GameObject GameObj = Instantiate(Story);
            BaseStory story = GameObj.GetComponent<BaseStory>();
            story.SData = StoryDataPackage.Load(FilePath);
            story.MyStart();
            return story;
        }
        #endregion
    }
}
