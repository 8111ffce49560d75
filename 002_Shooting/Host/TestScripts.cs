// The developer's test scripts (`--add TYPE`): the object each one sits on, as its test scene would
// hold it: the components it reads on its own object, the fields set in the inspector and the
// prefab it loads.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary> Puts a script of the type on a new object in the loaded scene, with what it needs. </summary>
        public static Component AddScript(Type type)
        {
            GameObject g = Make.Root(type.Name);
            switch (type.Name)
            {
                case "Emit":
                    // The bullet it loads from Resources, and the count readout (TextScript) above it.
                    GameObject bullet = Make.Prefab("SpritObject");
                    bullet.Add<SpriteRenderer>();
                    bullet.Add<BulletScript>();
                    Resources.Register("GameObject/SpritObject", bullet);
                    GameObject count = g.Child("BulletCount").At(0, 2);
                    count.Add<Text>();
                    count.Add<TextScript>();
                    break;
                case "TestDelay":
                    g.Add<SpriteRenderer>();
                    break;
                case "TestShader":
                case "ExampleWheelController":
                    g.Add<MeshRenderer>(r => r.material = new Material(Shader.Find("Standard")));
                    if (type.Name == "ExampleWheelController")
                        g.Add<Rigidbody>();
                    break;
                case "TestMovie":
                    g.Add<RawImage>();
                    break;
                case "ButtonTest":
                case "EventTriggerHandler":
                    g.Add<Button>();
                    break;
                case "TextFpsScript":
                case "TextLpsScript":
                case "TextScript":
                case "RunningData":
                    g.Add<Text>();
                    break;
                case "TestVectorAngle":
                case "TextFpsTMP":
                case "TextLpsTMP":
                    g.Add<TextMeshPro>();
                    break;
            }
            Component script = g.AddComponent(type);
            if (script is TestVectorAngle angle)
            {
                g.At(1, 1);
                angle.Target = Make.Root("Target").transform;
            }
            else if (script is TestMovie movie)
                movie._Movie = new MovieTexture();
            else if (script is DelayCurve curve)
            {
                // Its serialized fields: the mesh it draws the graph into, and that mesh's renderer.
                typeof(DelayCurve).GetField("meshFilter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(curve, g.Add<MeshFilter>());
                typeof(DelayCurve).GetField("meshRenderer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(curve, g.Add<MeshRenderer>());
            }
            else if (script is ExampleWheelController wheel)
            {
                wheel.acceleration = 10;
                wheel.motionVectorRenderer = g.GetComponent<MeshRenderer>();
            }
            Make.Finish();
            return script;
        }
    }
}
