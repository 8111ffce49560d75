/*
 * Draws region overlays over the game view with immediate-mode GL. Start builds a material and a
 * lookup of two named textures. After its camera renders, OnPostRender opens one quad batch in
 * viewport space and asks the boss and each bullet, enemy and spell to show its region. Draw2D
 * turns a centre, size, rotation and mirroring into four corners, which DrawQuads maps to viewport
 * coordinates.
 */
using Shooting;
using System.Collections.Generic;
using UnityEngine;

namespace Shooting
{
    public class MySprite : MonoBehaviour
    {
        public struct RegionInfo
        {
            public Sprite sprite;
            public Texture2D texture;
        }
        private Material Mat;
        public static MySprite Instance;
        public Sprite SpriteRegion;
        public Sprite SpriteWhite;
        public Dictionary<string, RegionInfo> DicRegionInfos;
        private int i;
        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }
        void Start()
        {
            Mat = new Material(Shader.Find("Particles/Alpha Blended"));

            Texture2D TexRegion = SpriteRegion.texture;
            // The texture is read from a Resources folder by this path; it serves both as the
            // material's starting texture and as the "white" entry.
            Texture2D Texwhite = Resources.Load<Texture2D>("ImageUnity/Interface/InterfaceObj/white");
            Mat.SetTexture("_MainTex", Texwhite);

            RegionInfo Region = new RegionInfo();
            Region.sprite = SpriteRegion;
            Region.texture = TexRegion;

            RegionInfo white = new RegionInfo();
            white.sprite = SpriteWhite;
            white.texture = Texwhite;

            // Draw2D and DrawQuads read this dictionary, so neither may run before Start.
            DicRegionInfos = new Dictionary<string, RegionInfo>();
            DicRegionInfos.Add("Region", Region);
            DicRegionInfos.Add("white", white);
        }

        void OnPostRender()
        {
            // Before Start the material is unset and nothing is drawn;
            // GlobalDataPackage.ShowRegion switches the overlay off.
            if (!Mat || !GlobalDataPackage.ShowRegion)
            {
                return;
            }

            GL.PushMatrix();
            Mat.SetPass(0);
            // LoadOrtho makes 0 to 1 span the viewport in x and y, which is the range
            // ToCameraPoint produces.
            GL.LoadOrtho();
            GL.Begin(GL.QUADS);

            // The stage data and all four lists must exist whenever the overlay is on; they are
            // drawn in this order, boss first.
            StageDataPackage currentStageData = GlobalDataPackage.PresentStageData;
            if (currentStageData.Boss != null)
            {
                currentStageData.Boss.ShowRegion();
            }
            for (i = 0; i < currentStageData.MyBulletList.Count; i += 1)
            {
                currentStageData.MyBulletList[i].ShowRegion();
            }
            for (i = 0; i < currentStageData.EnemyPlaneList.Count; i += 1)
            {
                currentStageData.EnemyPlaneList[i].ShowRegion();
            }

            for (i = 0; i < currentStageData.BulletList.Count; i += 1)
            {
                currentStageData.BulletList[i].ShowRegion();
            }
            for (i = 0; i < currentStageData.SpellList.Count; i += 1)
            {
                currentStageData.SpellList[i].ShowRegion();
            }
            GL.End();
            GL.PopMatrix();


        }

        private void DrawQuads(string textureName, Color color, Vector3 _v1, Vector3 _v2, Vector3 _v3, Vector4 _v4)
        {
            Mat.SetTexture("_MainTex", DicRegionInfos[textureName].texture);
            GL.Color(color);

            // Corners one to four get texture corners (0,0), (0,1), (1,1) and (1,0), so the corner
            // order from Draw2D must be kept.
            Vector3 v1 = ToCameraPoint(_v1);
            Vector3 v2 = ToCameraPoint(_v2);
            Vector3 v3 = ToCameraPoint(_v3);
            Vector3 v4 = ToCameraPoint(_v4);

            GL.TexCoord2(0.0f, 0.0f);
            GL.Vertex3(v1.x, v1.y, v1.z / 1000f);
            GL.TexCoord2(0.0f, 1.0f);
            GL.Vertex3(v2.x, v2.y, v2.z / 1000f);
            GL.TexCoord2(1.0f, 1.0f);
            GL.Vertex3(v3.x, v3.y, v3.z / 1000f);
            GL.TexCoord2(1.0f, 0.0f);
            GL.Vertex3(v4.x, v4.y, v4.z / 1000f);
        }
        /// <summary>
        /// Divides x by 8.533 and y by 4.8, then adds 0.5, so the world centre maps to 0.5 and x
        /// 4.2665 maps to 1. z is always 0.
        /// </summary>
        private Vector3 ToCameraPoint(Vector3 Position)
        {
            return new Vector3(Position.x / 8.533f + 0.5f, Position.y / 4.800f + 0.5f, 0);
        }
        public void Draw2D(string textureName, Vector3 position, Color color, float scaleX = 1, float scaleY = 1, bool mirrored = false, float rotationAngle = 0)
        {
            // Unknown texture names draw nothing.
            if (!DicRegionInfos.ContainsKey(textureName))
            {
                return;
            }

            // The -90 means a rotationAngle of 90 leaves the quad unrotated.
            Quaternion delta = Quaternion.Euler(0, 0, rotationAngle - 90);
            // Half the sprite's width serves both axes, so the unscaled quad is square even for a
            // non-square sprite.
            float r = DicRegionInfos[textureName].sprite.bounds.size.x / 2;
            Vector3 pointA = delta * new Vector3(-r * scaleX, -r * scaleY, 0);
            Vector3 pointB = delta * new Vector3(-r * scaleX, r * scaleY, 0);
            Vector3 pointC = delta * new Vector3(r * scaleX, r * scaleY, 0);
            Vector3 pointD = delta * new Vector3(r * scaleX, -r * scaleY, 0);

            pointA += position;
            pointB += position;
            pointC += position;
            pointD += position;
            // Both branches reflect x across position.x, giving 2·position.x − x: with position.x
            // 1, an x of 1.5 becomes 0.5.
            if (mirrored)
            {
                if (pointA.x > position.x) { pointA.x -= 2 * (pointA.x - position.x); }
                else { pointA.x += 2 * (position.x - pointA.x); }
                if (pointB.x > position.x) { pointB.x -= 2 * (pointB.x - position.x); }
                else { pointB.x += 2 * (position.x - pointB.x); }
                if (pointC.x > position.x) { pointC.x -= 2 * (pointC.x - position.x); }
                else { pointC.x += 2 * (position.x - pointC.x); }
                if (pointD.x > position.x) { pointD.x -= 2 * (pointD.x - position.x); }
                else { pointD.x += 2 * (position.x - pointD.x); }
            }

            DrawQuads(textureName, color, pointA, pointB, pointC, pointD);
        }


    }
}
