using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BarrageData;

namespace Shooting
{
    /// <summary>
    /// One barrage pattern ready to run: its emitters and affecters, which of them start with the
    /// pattern (Roots) and which are carried by the objects of another (Children, by BindingID).
    /// Times in the data are in beats of Beat ticks.
    /// </summary>
    public class CS_Data
    {
        public string Key;
        public BarrageData.Barrage Data;
        public List<BaseClass> Roots = new List<BaseClass>();
        Dictionary<BaseClass, List<BaseClass>> children = new Dictionary<BaseClass, List<BaseClass>>();

        /// <summary>
        /// Reads a *.brg (XML of BarrageData.Barrage) or a *.mbg (text, see LoadMbg).
        /// </summary>
        public CS_Data(string Path)
            : this(Path.EndsWith(".mbg", StringComparison.OrdinalIgnoreCase) ? LoadMbgOrNull(Path) : BarrageData.Barrage.Load(Path), Path)
        {
        }

        public CS_Data(BarrageData.Barrage Data, string Key)
        {
            this.Key = Key;
            // Barrage.Load and LoadMbgOrNull have already shown their message when they give null;
            // the pattern is then empty.
            this.Data = Data ?? new BarrageData.Barrage();
            foreach (BaseClass item in AllObjects())
            {
                BaseClass parent = FindParent(item);
                if (parent == null)
                {
                    Roots.Add(item);
                }
                else
                {
                    if (!children.ContainsKey(parent))
                    {
                        children[parent] = new List<BaseClass>();
                    }
                    children[parent].Add(item);
                }
            }
        }

        public int Beat
        {
            get { return Math.Max(Data.Beat, 1); }
        }

        /// <summary>
        /// Ticks after which the pattern starts over.
        /// </summary>
        public int LoopLength
        {
            get { return Data.MaxTime * Beat; }
        }

        /// <summary>
        /// The emitters and affecters carried by each object that Parent creates.
        /// </summary>
        public List<BaseClass> Children(BaseClass Parent)
        {
            List<BaseClass> list;
            if (children.TryGetValue(Parent, out list))
            {
                return list;
            }
            return new List<BaseClass>();
        }

        IEnumerable<BaseClass> AllObjects()
        {
            foreach (BaseClass item in Data.EnemyEmitterList) yield return item;
            foreach (BaseClass item in Data.BulletEmitterList) yield return item;
            foreach (BaseClass item in Data.LaserEmitterList) yield return item;
            foreach (BaseClass item in Data.EffectEmitterList) yield return item;
            foreach (BaseClass item in Data.AffecterList) yield return item;
        }

        /// <summary>
        /// IDs are numbered per list, so the parent is looked for among the emitters in the
        /// order enemies, bullets, lasers, effects; affecters create nothing to be carried by.
        /// </summary>
        BaseClass FindParent(BaseClass Item)
        {
            if (Item.BindingID < 0)
            {
                return null;
            }
            foreach (BaseClass parent in AllObjects())
            {
                if (parent != Item && parent.ID == Item.BindingID && !(parent is Affecter))
                {
                    return parent;
                }
            }
            return null;
        }

        /// <summary>
        /// LoadMbg, or as Barrage.Load does for a file it can't read: the message and null.
        /// </summary>
        static BarrageData.Barrage LoadMbgOrNull(string Path)
        {
            try
            {
                return LoadMbg(Path);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("弹幕文件加载失败");
                return null;
            }
        }

        /// <summary>
        /// The text pattern format: one setting a line. "Beat:", "MaxTime:" and "Offset:" set
        /// the pattern; a line "Bullet:", "Laser:", "Enemy:", "Effect:" or "Affecter:" adds one
        /// object, followed by Name=Value pairs separated by commas. Names are the properties of
        /// BarrageData's emitter classes, plus X and Y (Position, here from 0: the controller's
        /// point) and EmitX and EmitY (EmitPoint); angles are in degrees, decimals use ".", lists
        /// (EmitTimeList) are separated by spaces. Lines starting with "#" and unknown names are
        /// skipped.
        /// Example: Bullet:ID=0,Way=12,Circle=30,EmitDirection=90,BulletVelocity=2.5
        /// </summary>
        static BarrageData.Barrage LoadMbg(string Path)
        {
            BarrageData.Barrage barrage = new BarrageData.Barrage();
            foreach (string raw in File.ReadAllLines(Path))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (line.StartsWith("#") || colon < 0)
                {
                    continue;
                }
                string head = line.Substring(0, colon).Trim();
                string body = line.Substring(colon + 1).Trim();
                switch (head)
                {
                    case "Beat": barrage.Beat = int.Parse(body); break;
                    case "MaxTime": barrage.MaxTime = int.Parse(body); break;
                    case "Offset": barrage.Offset = int.Parse(body); break;
                    case "Bullet": barrage.BulletEmitterList.Add(Fill(new EmitterBullet(), body)); break;
                    case "Laser": barrage.LaserEmitterList.Add(Fill(new EmitterLaser(), body)); break;
                    case "Enemy": barrage.EnemyEmitterList.Add(Fill(new EmitterEnemy(), body)); break;
                    case "Effect": barrage.EffectEmitterList.Add(Fill(new EmitterEffect(), body)); break;
                    case "Affecter": barrage.AffecterList.Add(Fill(new Affecter(), body)); break;
                }
            }
            return barrage;
        }

        static T Fill<T>(T Item, string Body) where T : BaseClass
        {
            EmitterBullet emitter = Item as EmitterBullet;
            Item.Position = new System.Drawing.Point(0, 0);
            foreach (string pair in Body.Split(','))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                string name = pair.Substring(0, eq).Trim();
                string value = pair.Substring(eq + 1).Trim();
                switch (name)
                {
                    case "X": Item.Position = new System.Drawing.Point((int)MyConvert.ToSingle(value), Item.Position.Y); continue;
                    case "Y": Item.Position = new System.Drawing.Point(Item.Position.X, (int)MyConvert.ToSingle(value)); continue;
                    case "EmitX": emitter.EmitPoint = new MyPoint((int)MyConvert.ToSingle(value), emitter.EmitPoint.Y); continue;
                    case "EmitY": emitter.EmitPoint = new MyPoint(emitter.EmitPoint.X, (int)MyConvert.ToSingle(value)); continue;
                }
                PropertyInfo property = Item.GetType().GetProperty(name);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }
                Type type = property.PropertyType;
                object result;
                if (type == typeof(string)) result = value;
                else if (type == typeof(bool)) result = bool.Parse(value);
                else if (type == typeof(int)) result = (int)MyConvert.ToSingle(value);
                else if (type == typeof(float)) result = MyConvert.ToSingle(value);
                else if (type == typeof(double)) result = (double)MyConvert.ToSingle(value);
                else if (type == typeof(MyAngle)) result = new MyAngle() { Value = MyConvert.ToSingle(value) };
                else if (type.IsEnum) result = Enum.Parse(type, value);
                else if (type == typeof(List<int>))
                {
                    List<int> list = new List<int>();
                    foreach (string time in value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        list.Add(int.Parse(time));
                    }
                    result = list;
                }
                else continue;
                property.SetValue(Item, result, null);
            }
            return Item;
        }
    }
}
