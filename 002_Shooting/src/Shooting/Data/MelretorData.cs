/*
 * Holds the Melretor craft's level, resources and AI tuning, persists them to a binary file and
 * pushes them into the running stage. LoadORCreate reads the file's values into a component on a
 * new GameObject, or creates and saves a default one when the file is missing or unreadable.
 * SetAIPara, called from Start, turns the two level fields into concrete AI settings and copies
 * everything onto the stage's AutoPlane and player plane. UpdateLvData copies Exp and Level back,
 * and Save must follow to persist them.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
namespace Shooting.Data
{
    /// <summary>
    /// Progress and AI tuning for the Melretor craft. It is a MonoBehaviour singleton kept across
    /// scenes; its fields are also saved with a binary formatter.
    /// </summary>
    [System.Serializable]
    public class MelretorData : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance's Awake; being static, it is not among Fields and is never
        /// written to the file.
        /// </summary>
        [System.NonSerialized]
        public static MelretorData Instance;

        [System.NonSerialized]
        public static readonly string FileName = "MelretorData.dat";
        public int Exp;
        public int Level;
        public int SkillPoint;

        [Range(0, 4)]
        public int Power;
        /// <summary>
        /// SetAIPara hands the plane SubPower times 100, so the range 0 to 4 gives 0 to 400.
        /// </summary>
        [Range(0, 4)]
        public int SubPower;
        /// <summary>
        /// LifeCount and BombCount become the plane's Life and Spell in SetAIPara.
        /// </summary>
        [Range(2, 8)]
        public int LifeCount;
        [Range(0, 8)]
        public int BombCount;

        /*Set by level*/
        public LockState Prognosis;
        /// <summary>
        /// Like Prognosis, each LockState counts as enabled only when it equals LockState.On;
        /// Prognosis Off also zeroes AutoPlane.Para[1] and Para[2].
        /// </summary>
        public LockState EnemyLock;
        public LockState BulletWallRecognition;
        public LockState MoveCheck;

        public bool BombEnabled;
        public LockState AutoBomb;

        /// <summary>
        /// These are public instance fields, so Fields includes them and the file stores their
        /// values too.
        /// </summary>
        public readonly float MaxPara = 30000;
        public readonly float MaxGap = 40;
        public readonly float MaxEnemyForce = 40;
        public readonly float MaxSwichSpeed = 1000;

        /// <summary>
        /// CtrlCircle, WarningRange and DynamicRangeFactor are overwritten by SetAIPara from the
        /// two level fields below, so values set here last only until it runs.
        /// </summary>
        [Range(1, 20)]
        public int CtrlCircle = 1;
        [Range(0, 500)]
        public int WarningRange = 100;
        [Range(0, 200)]
        public int DynamicRangeFactor = 50;
        /// <summary>
        /// Truncated to int when copied to the AI: 250.7 becomes 250.
        /// </summary>
        [Range(0, 1000)]
        public float SpeedSwitchValue = 250;


        /// <summary>
        /// The three gains go to AutoPlane.Para as truncated ints; ParaD and ParaD2 are sent only
        /// while Prognosis is On.
        /// </summary>
        [Range(0, 30000)]
        public float ParaP = 15000;
        [Range(0, 30000)]
        public float ParaD = 10000;
        [Range(0, 30000)]
        public float ParaD2 = 5000;
        /// <summary>
        /// EnemyForceFactor is passed on as is, while BulletWallGap is truncated to int.
        /// </summary>
        public float EnemyForceFactor = 5;
        public float BulletWallGap = 12;

        /// <summary>
        /// Levels 0 to 8 pick the actual values in SetAIPara; any other value acts like 8.
        /// </summary>
        [Range(0, 8)]
        public int CtrlCircleLevel = 1;
        [Range(0, 8)]
        public int WarningRangeLevel = 1;

        /// <summary>
        /// The saved fields: a MonoBehaviour itself can't be serialized, so the file holds their values.
        /// </summary>
        private static readonly System.Reflection.MemberInfo[] Fields = typeof(MelretorData).GetFields(
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);

        /// <summary>
        /// Only LockState may be deserialized (the other values are primitives); any other type
        /// throws and leads to a fresh file.
        /// </summary>
        private sealed class MelretorDataBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Type.GetType returns null for a name it cannot resolve, and null fails the
            /// comparison, so unresolvable names throw as well.
            /// </summary>
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
                if (type == typeof(LockState))
                    return type;
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in save file: " + typeName);
            }
        }

        /// <summary>
        /// Overwrites the file in the working directory.
        /// </summary>
        public void Save()
        {
            // FileMode.Create replaces any existing file; GetObjectData gathers the Fields values
            // into an object array in that order, and the array is what gets written.
            using (FileStream fs = new FileStream(FileName, FileMode.Create))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, System.Runtime.Serialization.FormatterServices.GetObjectData(this, Fields));
            }
        }

        /// <summary>
        /// Either way, the result is a component on a new GameObject named MelretorData. Any load
        /// error is caught and shown in a message box, and then defaults are saved over the old
        /// file, so a file that fails to load is lost.
        /// </summary>
        public static MelretorData LoadORCreate()
        {
            if (File.Exists(FileName))
            {
                try
                {
                    using (FileStream fs = new FileStream(FileName, FileMode.Open))
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Binder = new MelretorDataBinder();
                        object[] values = (object[])bf.Deserialize(fs);
                        // AddComponent runs Awake at once, so if Instance is already set, this new
                        // object is queued for destruction.
                        MelretorData data = new GameObject("MelretorData").AddComponent<MelretorData>();
                        // Values are assigned to Fields pairwise by position, so adding, removing
                        // or reordering public instance fields makes older files either throw here
                        // or fill the wrong members.
                        System.Runtime.Serialization.FormatterServices.PopulateObjectMembers(data, Fields, values);
                        return data;
                    }
                }
                catch
                {
                    MessageBox.Show("fail to load Score.dat");
                }

            }
            // The defaults come from the field initializers and are written at once, so the next
            // load finds a file.
            MelretorData NewData = new GameObject("MelretorData").AddComponent<MelretorData>();
            NewData.Save();
            return NewData;
        }

        /// <summary>
        /// Keeps the first instance alive across scene loads and destroys the GameObject of any
        /// other one.
        /// </summary>
        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                if (Instance != this)
                    Destroy(gameObject);
            }
        }

        /// <summary>
        /// If the stage data is not ready when Start runs, this call does nothing, and SetAIPara
        /// has to be called again once it is.
        /// </summary>
        void Start()
        {
            SetAIPara();
        }
        /// <summary>
        /// Returns without change until the stage, the AI and the plane all exist. MyPlane must be
        /// a MyPlane_Melretor or the cast throws.
        /// </summary>
        public void SetAIPara()
        {
            if (GlobalDataPackage.PresentStageData == null)
                return;
            if (GlobalDataPackage.PresentStageData.AI == null)
                return;
            if (GlobalDataPackage.PresentStageData.MyPlane == null)
                return;

            AutoPlane AI = GlobalDataPackage.PresentStageData.AI;
            Planes.MyPlane.MyPlane_Melretor MyPlane = (Planes.MyPlane.MyPlane_Melretor)GlobalDataPackage.PresentStageData.MyPlane;
            // Each level step cuts CtrlCircle by 2, from 16 at level 0 down to 2 at level 7; level
            // 8 and any out-of-range value give 1. Level 3, for example, gives 10.
            switch (CtrlCircleLevel)
            {
                case 0:
                    CtrlCircle = 16;
                    break;
                case 1:
                    CtrlCircle = 14;
                    break;
                case 2:
                    CtrlCircle = 12;
                    break;
                case 3:
                    CtrlCircle = 10;
                    break;
                case 4:
                    CtrlCircle = 8;
                    break;
                case 5:
                    CtrlCircle = 6;
                    break;
                case 6:
                    CtrlCircle = 4;
                    break;
                case 7:
                    CtrlCircle = 2;
                    break;
                case 8:
                    CtrlCircle = 1;
                    break;
                default:
                    CtrlCircle = 1;
                    break;
            }
            // Levels raise WarningRange from 40 to 100 and DynamicRangeFactor from 5 to 40; level
            // 5 gives 85 and 25, and any value outside 0 to 8 is treated as 8.
            switch (WarningRangeLevel)
            {
                case 0:
                    WarningRange = 40;
                    DynamicRangeFactor = 5;
                    break;
                case 1:
                    WarningRange = 50;
                    DynamicRangeFactor = 5;
                    break;
                case 2:
                    WarningRange = 60;
                    DynamicRangeFactor = 10;
                    break;
                case 3:
                    WarningRange = 70;
                    DynamicRangeFactor = 15;
                    break;
                case 4:
                    WarningRange = 80;
                    DynamicRangeFactor = 20;
                    break;
                case 5:
                    WarningRange = 85;
                    DynamicRangeFactor = 25;
                    break;
                case 6:
                    WarningRange = 90;
                    DynamicRangeFactor = 30;
                    break;
                case 7:
                    WarningRange = 95;
                    DynamicRangeFactor = 35;
                    break;
                case 8:
                    WarningRange = 100;
                    DynamicRangeFactor = 40;
                    break;
                default:
                    WarningRange = 100;
                    DynamicRangeFactor = 40;
                    break;
            }

            AI.CtrlCircle = CtrlCircle;
            AI.WarningRange = WarningRange;
            AI.DynamicRangeFactor = DynamicRangeFactor;
            // Each LockState becomes a plain bool that is true only for On.
            AI.Prognosis = (Prognosis == LockState.On);
            AI.SpeedSwitchValue = (int)SpeedSwitchValue;
            // Para is assigned through the AutoPlane type rather than the AI instance. With
            // Prognosis Off, the two derivative gains are forced to 0 whatever ParaD and ParaD2
            // hold.
            AutoPlane.Para[0] = (int)ParaP;
            AutoPlane.Para[1] = (Prognosis == LockState.On) ? (int)ParaD : 0;
            AutoPlane.Para[2] = (Prognosis == LockState.On) ? (int)ParaD2 : 0;
            AI.EnemyLock = (EnemyLock == LockState.On);
            AI.EnemyForceFactor = EnemyForceFactor;
            AI.BulletWallRecognition = (BulletWallRecognition == LockState.On);
            AI.BulletWallGap = (int)BulletWallGap;
            AI.MoveCheck = (MoveCheck == LockState.On);
            AI.AutoBomb = (AutoBomb == LockState.On);
            AI.CtrlCircle = CtrlCircle;
            // Power is given in hundreds, so SubPower 3 becomes 300. Exp and Level flow to the
            // plane here and come back through UpdateLvData.
            MyPlane.Power = SubPower * 100;
            MyPlane.SpellEnabled = BombEnabled;
            MyPlane.Life = LifeCount;
            MyPlane.Spell = BombCount;
            MyPlane.Exp = Exp;
            MyPlane.Level = Level;
        }

        /// <summary>
        /// Reverses the last two copies in SetAIPara and needs only the stage and the plane. It
        /// changes memory only, so call Save afterwards to keep the values; a plane that is not a
        /// MyPlane_Melretor makes the cast throw.
        /// </summary>
        public void UpdateLvData()
        {
            if (GlobalDataPackage.PresentStageData == null)
                return;
            if (GlobalDataPackage.PresentStageData.MyPlane == null)
                return;

            Planes.MyPlane.MyPlane_Melretor MyPlane = (Planes.MyPlane.MyPlane_Melretor)GlobalDataPackage.PresentStageData.MyPlane;
            Exp = MyPlane.Exp;
            Level = MyPlane.Level;
        }
    }
}
