/*
 * Checks the barrage data model through its public calls. A pattern built with every emitter kind
 * is saved to a temporary file and loaded back, then cloned, and each result is compared with the
 * original by its serialized XML text. Comparing whole serializations catches any field that a
 * round trip or a clone loses, while the single-field asserts check what equal text would not
 * show, such as whether a colour stays named. Other tests feed Load a broken file, build the
 * display text of an event step by step, and pass colours through the text converter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using BarrageData;
using Host;
using Xunit;
using ColorConverter = BarrageData.ColorConverter;

namespace Tests.BarrageData
{
    using Barrage = global::BarrageData.Barrage;

    public class BarrageTests
    {
        /// <summary>
        /// Every event built here has the same condition (time greater than 60) and a change time
        /// of 30; only the kind, the changed item and the target value vary, and changename is read
        /// through the enum of that kind (ResultBullet, ResultEmitter) when the text is built.
        /// </summary>
        static EventData Event(EventType mode, int changename, float res)
        {
            return new EventData { Mode = mode, contype = Condition.Time, opreator = Operator.Greater, conditionValue = 60, changename = changename, res = res, changetime = 30 };
        }

        /// <summary> A pattern with every emitter kind, each with an event group. </summary>
        static Barrage Pattern()
        {
            // Non-default values everywhere, so that a field dropped by Save, Load or Clone
            // changes the XML that the tests compare.
            Barrage b = new Barrage { Beat = 2, MaxTime = 600, Offset = 5 };
            // An ARGB colour with alpha 128 that matches no named colour; the laser below uses
            // Color.Red, so both stored forms of a colour go through the round trip.
            EmitterBullet bullet = new EmitterBullet { ID = 0, Way = 5, Range = 90, ColorValue = Color.FromArgb(128, 10, 20, 30), ColorType = ColorTypeBullet.Red };
            bullet.EmitTimeList.Add(40);
            bullet.EventGroupList.Add(new EventGroup_Emitter { tag = "e", EventList = new List<EventData> { Event(EventType.Emitter, 1, 3) } });
            bullet.BulletEventGroupList.Add(new EventGroup_Bullet { Loop = true, LoopCircle = 10, EventList = new List<EventData> { Event(EventType.Bullet, 2, 4) } });
            b.BulletEmitterList.Add(bullet);
            b.LaserEmitterList.Add(new EmitterLaser { ID = 1, Mode = LaserMode.Radial, Length = 50, ColorValue = Color.Red });
            b.EnemyEmitterList.Add(new EmitterEnemy { ID = 2, EnemyHP = 30, RedItem = 3, EnemyColorType = ColorTypeEnemy.Blue });
            b.EffectEmitterList.Add(new EmitterEffect { ID = 3, Blend = BlendMode.Additive });
            Affecter a = new Affecter { ID = 4, AreaShape = Shape.Ellipse, AffectType = AffectMode.ByID, CtrlID = 0 };
            a.EventGroupList.Add(new EventGroup_Affecter { EventList = new List<EventData> { Event(EventType.Affecter, 0, 1) } });
            b.AffecterList.Add(a);
            return b;
        }

        /// <summary>
        /// Gives a pattern's full serialized text, which is how two patterns are compared here,
        /// since the tests use no Equals on Barrage.
        /// </summary>
        static string Xml(Barrage b)
        {
            using (MemoryStream ms = b.Serialize())
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        [Fact]
        public void SavedPatternLoadsBackEqual()
        {
            Barrage original = Pattern();
            string path = Path.GetTempFileName();
            original.Save(path);
            Barrage loaded = Barrage.Load(path);
            // The file is deleted before the asserts, so a failing assert still leaves no
            // temporary file behind.
            File.Delete(path);

            Assert.Equal(Xml(original), Xml(loaded));
            Assert.Equal(Color.FromArgb(128, 10, 20, 30), loaded.BulletEmitterList[0].ColorValue);
            // Equal ARGB values are not enough here: the reloaded colour must still be a named
            // colour called Red.
            Assert.True(loaded.LaserEmitterList[0].ColorValue.IsNamedColor);
            Assert.Equal("Red", loaded.LaserEmitterList[0].ColorValue.Name);
            Assert.Equal(30, loaded.EnemyEmitterList[0].EnemyHP);
            Assert.Equal(new[] { 40 }, loaded.BulletEmitterList[0].EmitTimeList);
            Assert.Equal(4f, loaded.BulletEmitterList[0].BulletEventGroupList[0].EventList[0].res);
        }

        [Fact]
        public void CloneIsIndependent()
        {
            Barrage original = Pattern();
            Barrage copy = (Barrage)original.Clone();
            Assert.Equal(Xml(original), Xml(copy));

            // Each change reaches a different depth of the copy: an event inside a group, a list
            // of ints, and a top-level list. The original must keep all three (res 3, one emit
            // time, one affecter), which shows that Clone copies deeply.
            copy.BulletEmitterList[0].EventGroupList[0].EventList[0].res = 99;
            copy.BulletEmitterList[0].EmitTimeList.Add(80);
            copy.AffecterList.Clear();
            Assert.Equal(3f, original.BulletEmitterList[0].EventGroupList[0].EventList[0].res);
            Assert.Single(original.BulletEmitterList[0].EmitTimeList);
            Assert.Single(original.AffecterList);

            // The emitters' own Clone copies the event groups too.
            EmitterBullet e = (EmitterBullet)original.BulletEmitterList[0].Clone();
            e.EventGroupList[0].EventList.Clear();
            Assert.Single(original.BulletEmitterList[0].EventGroupList[0].EventList);
        }

        [Fact]
        public void LoadOfABadFileShowsTheMessageAndGivesNull()
        {
            string path = Path.GetTempFileName();
            // Unclosed XML whose Beat is not a number, so that Load cannot read it.
            File.WriteAllText(path, "<Barrage><Beat>x</Beat>");
            Barrage loaded = null;
            // Load must not throw here: it shows exactly one message and gives null.
            List<string> shown = MessageBoxes.Watch(() => loaded = Barrage.Load(path));
            File.Delete(path);
            Assert.Null(loaded);
            Assert.Equal(new[] { "弹幕文件加载失败" }, shown);
        }

        [Fact]
        public void EventStringReadsConditionsResultAndTiming()
        {
            EventData e = Event(EventType.Bullet, 2, 4);
            e.rand = 2;
            string result = EnumService.GetEnumDescription((ResultBullet)2);
            // With rand 2 the value reads "4±2". The text is built in order from the condition, a
            // full-width space, the result's enum description, the change and its value, another
            // full-width space and the timing, here 30 frames with the default change type.
            Assert.Equal("当前帧>60　" + result + "变化到4±2　正比30帧", e.EventString);

            e.collector = BoolOperator.and;
            e.contype2 = Condition.X;
            e.opreator2 = Operator.Less;
            e.conditionValue2 = -10;
            e.changemode = ChangeMode.Increase;
            e.rand = 0;
            // The collector "and" adds a second condition between the first condition and the
            // result. Increase gives different wording from a plain change, and rand 0 drops the ±
            // part.
            Assert.Equal("当前帧>60　且　X坐标<-10　" + result + "增加4　正比30帧", e.EventString);

            // A special operation replaces the change and its value.
            e.collector = BoolOperator.none;
            e.special = EventSpecial.Remove;
            Assert.Equal("当前帧>60　" + result + "消除　正比30帧", e.EventString);

            // The texture change of an emitter (32) and of a bullet (20) shows the texture path.
            EventData texture = Event(EventType.Emitter, 32, 0);
            texture.resString = "Bullet0_1";
            texture.changetype = ChangeType.Fixed;
            // The Fixed change type changes the timing word, and for this result the text shows
            // resString in place of the numeric res.
            Assert.Equal("当前帧>60　" + EnumService.GetEnumDescription((ResultEmitter)32) + "变化到Bullet0_1　固定30帧", texture.EventString);
            texture.Mode = EventType.Bullet;
            texture.changename = 20;
            Assert.Contains("变化到Bullet0_1　", texture.EventString);
        }

        [Fact]
        public void ColoursKeepTheirFormThroughText()
        {
            Assert.Equal("NamedColor:Red", ColorConverter.SerializeColor(Color.Red));
            Assert.Equal("ARGBColor:128:1:2:3", ColorConverter.SerializeColor(Color.FromArgb(128, 1, 2, 3)));
            // The prefix is read without regard to case, so "argbcolor" gives the same colour as
            // "ARGBColor".
            Assert.Equal(Color.FromArgb(128, 1, 2, 3), ColorConverter.DeserializeColor("argbcolor:128:1:2:3"));
            Assert.Equal(Color.Red, ColorConverter.DeserializeColor("NamedColor:Red"));
        }
    }
}
