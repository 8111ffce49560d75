/*
 * Experiments with Unity inspector serialization. test builds nested ClassA and ClassB data,
 * clones its own GameObject at frame 180, and both copies log their values every 180 frames.
 * ClassA exposes a serialized private ClassB through the BBB property. test2 sets out which of its
 * fields and properties Unity serializes.
 */
using System.Collections.Generic;
using UnityEngine;
using static Shooting.GlobalDataPackage;
namespace Shooting
{
    public class test : MonoBehaviour
    {
        public static int index = 0;
        public int time;
        [Header("测试")]
        [SerializeField] ClassA AAA;//可以在面板上查看，不可以在代码中查看。用 [SerializeField] 修饰。
        public List<ClassA> list;
        public string Name = "name";
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // time starts at 0 and is incremented after this check, so the data is built on the
            // second Update, not the first.
            if (time == 1)
            {
                AAA = new ClassA();
                AAA.A = 10;
                list = new List<ClassA>{
                new ClassA{A=1},
                new ClassA{A=2},
                new ClassA{A=12450},
                };
            }
            time++;
            if (time == 3 * 60)
            {
                // Instantiate copies the serialized fields by value, so the clone's AAA and BBB
                // are its own. Setting them to 13 and 15 leaves the original showing 10 and 5.
                test enemy = Instantiate(gameObject).GetComponent<test>();
                enemy.transform.position = transform.position + new Vector3(0.5f, 0.0f, 0.0f);

                enemy.AAA.A = 13;
                enemy.AAA.BBB.B = 15;
                // index is static and shared by every test instance, so clones are numbered in
                // creation order: name0, name1, and so on.
                enemy.Name = Name + index++;
                // Setting time past 180 keeps the clone from rebuilding its data on frame 1 and from
                // cloning itself again at frame 180.
                enemy.time = 3 * 60 + 2;
            }
            // Logs when time is 60, 240, 420 and so on. The clone starts at 182, so it also logs
            // at 240, matching the original.
            if (time % 180 == 60)
            {
                print(Name + ":" + AAA.A);
                print(Name + ":" + AAA.BBB.B);
            }
        }
    }
    [System.Serializable]
    public class ClassA
    {
        public int A = 3;
        [SerializeField] ClassB BB = new ClassB();//在内部类中使用 [SerializeField]。否则在面板上不会被序列化。
        public ClassB BBB { get => BB; set => BB = value; }
    }
    [System.Serializable]
    public class ClassB
    {
        public int B = 5;
    }
}
[System.Serializable]
public class test2 : MonoBehaviour
{
    #region Property
    /// <summary>
    /// Only the backing field kka is serialized. AAK is a plain property over it, because Unity
    /// serializes fields, not properties.
    /// </summary>
    [SerializeField] int kka;
    public int AAK { get => kka; set => kka = value; }
    public int aaa { get; set; }
    int bbb { get; set; }
    protected int ccc { get; set; }
    /// <summary>
    /// On an auto-property, [SerializeField] targets the property and not its hidden backing field,
    /// so ddd, eee and fff are not serialized.
    /// </summary>
    [SerializeField] public int ddd { get; set; }
    [SerializeField] int eee { get; set; }
    [SerializeField] protected int fff { get; set; }
    #endregion
    #region Private property
    [SerializeField] string b1;//会被序列化
    [SerializeField] public string b2;//会被序列化
    [SerializeField] protected string b3;//会被序列化
    private string a1;//不会被序列化
    public string a2;//会被序列化
    protected string a3;//不会被序列化
    #endregion
}
