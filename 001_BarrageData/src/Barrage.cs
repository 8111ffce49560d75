using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BarrageData
{
    /// <summary>
    /// 弹幕类
    /// </summary>
    [Serializable]
    public class Barrage
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the instance on load,
        /// so keep this one even though it is empty.
        /// </summary>
        public Barrage()
        {
        }

        /// <summary>
        /// 从文件加载弹幕
        /// </summary>
        /// <param name="FileName">文件路径</param>
        /// <returns>弹幕对象</returns>
        public static Barrage Load(string FileName)
        {
            // Any failure in opening or parsing is reported to the user with a message box and
            // turns into a null result, so callers must check for null.
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Barrage));

                // FileShare.Read lets other readers open the file at the same time.
                using (Stream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    return (Barrage)xs.Deserialize(fs);
            }
            catch
            {
                MessageBox.Show("弹幕文件加载失败");
                return null;
            }
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="FileName">文件路径</param>
        public void Save(string FileName)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Barrage));

                // FileMode.Create truncates an existing file, so a failure partway through writing
                // can leave a partial pattern file on disk.
                using (Stream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                    xs.Serialize(fs, this);
            }
            catch
            {
                // Save failures are only shown to the user. Nothing is rethrown, so the caller
                // cannot tell that the save failed.
                MessageBox.Show("弹幕文件保存失败");
            }
        }

        /// <summary>
        /// 序列化为内存流
        /// </summary>
        /// <returns>内存流</returns>
        public MemoryStream Serialize()
        {
            XmlSerializer xs = new XmlSerializer(typeof(Barrage));

            // The stream is left positioned at its end, and the caller owns it. Deserialize
            // rewinds it before reading.
            MemoryStream fs = new MemoryStream();
            xs.Serialize(fs, this);
            return fs;
        }

        /// <summary>
        /// 从内存流反序列化弹幕
        /// </summary>
        /// <param name="stream">内存流</param>
        /// <returns>弹幕对象</returns>
        public static Barrage Deserialize(MemoryStream stream)
        {
            // The stream must be rewound first, because Serialize leaves the position after the
            // last byte written.
            stream.Seek(0, SeekOrigin.Begin);

            XmlSerializer xs = new XmlSerializer(typeof(Barrage));

            return (Barrage)xs.Deserialize(stream);
        }

        /// <summary>
        /// 深度克隆
        /// </summary>
        /// <returns>Barrage的副本</returns>
        public object Clone()
        {
            // This is a deep copy made by an XML round trip. Only members that XmlSerializer
            // writes survive it, so private fields such as version and read-only properties such
            // as Name are never copied from the source.
            return Barrage.Deserialize(Serialize());
        }

        /// <summary>
        /// 偏移量
        /// </summary>
        public int Offset;

        /// <summary>
        /// 版本号
        /// </summary>
        private readonly string version = "ver 0.01";

        /// <summary>
        /// 每拍的长度，单位：帧
        /// </summary>
        public int Beat = 1;

        /// <summary>
        /// 弹幕的最大时间，单位：拍，用于循环
        /// </summary>
        public int MaxTime = 2000;

        /// <summary>
        /// 弹幕
        /// </summary>
        public List<EmitterBullet> BulletEmitterList = new List<EmitterBullet>();

        /// <summary>
        /// 激光
        /// </summary>
        public List<EmitterLaser> LaserEmitterList = new List<EmitterLaser>();

        /// <summary>
        /// 敌人
        /// </summary>
        public List<EmitterEnemy> EnemyEmitterList = new List<EmitterEnemy>();

        /// <summary>
        /// 特效
        /// </summary>
        public List<EmitterEffect> EffectEmitterList = new List<EmitterEffect>();

        /// <summary>
        /// 作用器
        /// </summary>
        public List<Affecter> AffecterList = new List<Affecter>();
    }
}
