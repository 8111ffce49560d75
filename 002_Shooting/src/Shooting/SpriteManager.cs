/*
 * Builds a single sprite table keyed by name, filled at startup from three sources in this order.
 * The first is whole sprite folders under Resources. The second is Resources images, which are
 * sliced when a text asset with the same name exists. The third is PNG and BMP files found
 * recursively under UserImage, each sliced when a .txt with the same name sits beside it. The
 * first object to wake becomes the persistent singleton and fills the table, and later copies
 * destroy themselves. When two sources give the same name, the first entry is kept and later ones
 * only raise a message box. GetSprite then looks sprites up by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Shooting;
using UnityEngine;

namespace Shooting
{
    public class SpriteManager : MonoBehaviour
    {
        //大杂烩图 以名字为键
        public Dictionary<string, Sprite> SpriteDic = new Dictionary<string, Sprite>();
        public static SpriteManager Instance = null;
        /// <summary>
        /// Only the object that becomes Instance loads anything, so the table is filled once per
        /// run.
        /// </summary>
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);

                //加载全部贴图
                LoadTextureUnity();
                LoadTextureCustom();
                LoadFolderTexture("UserImage");
            }
            else if (Instance != this)
            {
                Destroy(gameObject);
            }
        }
        //加载Unity自带格式图片
        private void LoadTextureUnity()
        {
            LoadUnityImage("ImageUnity/MyPlane");
            LoadUnityImage("ImageUnity/Bullet");
            LoadUnityImage("ImageUnity/Face");
            LoadUnityImage("ImageUnity/Font");
        }


        private void LoadUnityImage(string path)
        {
            List<Sprite> SpriteList = new List<Sprite>();
            SpriteList.AddRange(Resources.LoadAll<Sprite>(path));//读取Resources目录下指定子目录

            SpriteList.ForEach(sp =>
            {
                // A name already in the table is kept; the new sprite is dropped after the
                // message.
                if (!SpriteDic.ContainsKey(sp.name))
                    SpriteDic.Add(sp.name, sp);
                else
                    MessageBox.Show("加载重复项", sp.name);
            });
        }

        //加载程序自带格式图片
        private void LoadTextureCustom()
        {
            string path = "Image";
            List<Sprite> SpriteList = new List<Sprite>();
            SpriteList.AddRange(Resources.LoadAll<Sprite>(path));//读取Resources目录下Image子目录

            List<TextAsset> TextList = new List<TextAsset>();
            TextList.AddRange(Resources.LoadAll<TextAsset>(path));//把txt转换成TextAsset对象

            // An image that has a matching text asset is added only through its slices, never as
            // the whole image.
            foreach (Sprite sp in SpriteList)
            {
                //在文字列表中找到"文件名.Txt"的数据
                TextAsset txt = TextList.Find(x => { return x.name == sp.name; });

                //拆分Txt，按照名字，位置，长宽，偏移量拆分纹理
                if (txt != null)
                {
                    //\t是普通分隔，将每一行拆开为名字，位置，大小，中心偏移
                    char[] separator = new char[] { '\t' };
                    // Turning \r\n into \n first lets one split on \n handle both line-ending
                    // styles.
                    string t = txt.text.Replace("\r\n", "\n");
                    string[] Lines = t.Split('\n');
                    foreach (string Line in Lines)
                    {
                        string[] im = Line.Split(separator);//image
                        // The columns are name, x, y, width, height, x offset and y offset. Lines
                        // with fewer than seven columns, blank lines among them, are skipped, and
                        // extra columns are ignored.
                        if (im.Length < 7) continue;//继续循环
                        int imStartX = Convert.ToInt32(im[1]);//偏移图定位，以左上角为0，0 单位为1像素
                        int imStartY = Convert.ToInt32(im[2]);
                        int imWidth = Convert.ToInt32(im[3]);
                        int imHeight = Convert.ToInt32(im[4]);
                        // 添加偏移量
                        int offsetx = Convert.ToInt32(im[5]);
                        int offsety = Convert.ToInt32(im[6]);


                        // The text uses a top-left origin but Unity's Rect uses a bottom-left one,
                        // so y is flipped: on a 256-high texture, y=16 with height 32 gives a
                        // bottom edge of 256-16-32=208. The pivot starts at the centre and shifts
                        // by the offset as a fraction of the slice: offsetx 8 on width 32 gives
                        // 0.5+0.25=0.75. A positive offsety moves the pivot down.
                        Sprite stmp = Sprite.Create(sp.texture, new Rect(imStartX, sp.texture.height - imStartY - imHeight, imWidth, imHeight), new Vector2(0.5f + (float)offsetx / imWidth, 0.5f - (float)offsety / imHeight));
                        stmp.name = im[0];
                        if (!SpriteDic.ContainsKey(stmp.name))
                            SpriteDic.Add(stmp.name, stmp);
                        else
                            MessageBox.Show("加载重复项", "Duplicated texture loaded." + stmp.name);
                    }
                }
                else
                {
                    if (!SpriteDic.ContainsKey(sp.name))
                        SpriteDic.Add(sp.name, sp);
                    else
                        MessageBox.Show("加载重复项", "Duplicated texture loaded." + sp.name);
                }
            }
        }


        //加载指定文件夹中的图像
        private void LoadFolderTexture(string Path)
        {
            // In each folder the PNG files load before the BMP files, and then the subfolders are
            // walked depth-first. This order decides which duplicate name wins.
            string[] pngfiles = Directory.GetFiles(Path, "*.png");
            foreach (string pngfile in pngfiles)
            {
                FileInfo fi = new FileInfo(pngfile);
                TextureObjectLoader(fi.FullName);
            }

            string[] bmpfiles = Directory.GetFiles(Path, "*.bmp");
            foreach (string bmpfile in bmpfiles)
            {
                FileInfo fi = new FileInfo(bmpfile);
                TextureObjectLoader(fi.FullName);
            }

            //递归加载文件夹
            string[] directories = Directory.GetDirectories(Path);
            foreach (string directory in directories)
            {
                LoadFolderTexture(directory);
            }
        }

        //将图像加载进Sprite
        private void TextureObjectLoader(string imageFileName)
        {
            //文件不存在跳过
            if (!File.Exists(imageFileName))
                return;

            //判断得到图像长宽
            Bitmap bitmap = (Bitmap)System.Drawing.Image.FromFile(imageFileName);
            // The bitmap is opened only to read its size for the Texture2D, then disposed at once.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.Dispose();

            //将图像读取为byte[]
            FileStream fs = new FileStream(imageFileName, FileMode.Open, FileAccess.Read);
            fs.Seek(0, SeekOrigin.Begin);
            // The whole file is read into memory and handed to LoadImage, which replaces the
            // texture's size and pixels with the decoded image.
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, (int)fs.Length);
            fs.Close();
            fs.Dispose();
            fs = null;

            //定义纹理
            Texture2D t2d = new Texture2D(rect.Width, rect.Height);

            //加载纹理文件
            t2d.LoadImage(bytes);

            //创建纹理对应的图像对象
            Sprite sp = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));

            //尝试在同目录下找Txt以加载多个纹理
            FileInfo fi = new FileInfo(imageFileName);
            // The companion name swaps the extension, so ship.png becomes ship.txt. Replace
            // changes every place the extension text appears in the full path.
            string imageInfoFileName = fi.FullName.Replace(fi.Extension, ".txt");

            // As with the Resources images, a sliced file adds only its slices, and sp serves only
            // as their source texture.
            if (File.Exists(imageInfoFileName))
            {
                //\t是普通分隔，将每一行拆开为名字，位置，大小，中心偏移
                char[] separator = new char[] { '\t' };
                // ReadAllLines already splits on either line ending, so no normalising is needed
                // here.
                string[] Lines = File.ReadAllLines(imageInfoFileName, System.Text.Encoding.UTF8);
                foreach (string Line in Lines)
                {
                    string[] im = Line.Split(separator);//image
                    if (im.Length < 7) continue;//继续循环
                    int imStartX = Convert.ToInt32(im[1]);//偏移图定位，以左上角为0，0 单位为1像素
                    int imStartY = Convert.ToInt32(im[2]);
                    int imWidth = Convert.ToInt32(im[3]);
                    int imHeight = Convert.ToInt32(im[4]);
                    // 添加偏移量
                    int offsetx = Convert.ToInt32(im[5]);
                    int offsety = Convert.ToInt32(im[6]);


                    Sprite stmp = Sprite.Create(sp.texture, new Rect(imStartX, sp.texture.height - imStartY - imHeight, imWidth, imHeight), new Vector2(0.5f + (float)offsetx / (float)imWidth, 0.5f - (float)offsety / (float)imHeight));
                    stmp.name = im[0];
                    if (!SpriteDic.ContainsKey(stmp.name))
                        SpriteDic.Add(stmp.name, stmp);
                    else
                        MessageBox.Show("加载重复项", "Duplicated texture loaded." + stmp.name);
                }
            }
            else
            {
                // Without a text file, the whole image goes in under its file name minus the
                // extension, so ship.png becomes ship.
                string TextureName = fi.Name.Replace(fi.Extension, string.Empty);

                if (!SpriteDic.ContainsKey(TextureName))
                {
                    sp.name = TextureName;
                    SpriteDic.Add(TextureName, sp);
                }
                else
                    MessageBox.Show("加载重复项", "Duplicated texture loaded." + TextureName);
            }
        }

        //返回SpriteDic对象
        public Sprite GetSprite(string Name)
        {
            // An unknown name makes the indexer throw KeyNotFoundException instead of returning
            // null.
            return SpriteDic[Name];
        }
    }
}//namespace
