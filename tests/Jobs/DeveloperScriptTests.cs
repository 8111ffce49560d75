/*
 * Adds each developer script in turn to a game that Run starts anew, runs a fixed number of frames
 * with scripted input, and reduces what the script printed or showed to one short string. All
 * scripts share the one game domain from Game.Play rather than getting one each. The results come
 * back as a dictionary keyed by script name and are compared here. Outputs that depend on timing
 * are matched by a pattern or reduced to true or false rather than compared exactly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Host;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Jobs
{
    public class DeveloperScriptTests
    {
        /// <summary>
        /// Adds the script as `--add TYPE` does, on the main menu (the stage's readout on the stage), runs
        /// it (the arrow Up held, a mouse click at frame 30 at the pointer of a keys file) and tells what
        /// it printed and showed, and the exceptions it threw.
        /// </summary>
        static string Shows(string type)
        {
            StringWriter log = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured from here to the restore below, so only what was printed
            // during this script's frames is seen.
            Console.SetOut(log);
            // The clock is started before the run, so the default case measures the whole run,
            // setup included, against 480 ms.
            Stopwatch clock = Stopwatch.StartNew();
            // RunningData needs the stage scene; every other script starts on the Touhou main
            // menu, and the script's type name is passed last.
            Run run = new Run(type == "RunningData" ? "TouhouStage" : "MenuMainTouhou", null, KeyPlan.Parse(new[] { "1-300 UpArrow", "30 @980,520 Mouse0" }), type);
            // The added script's object is looked up by the type name.
            GameObject g = GameObject.Find(type);
            // Frame counts: 400 for test, and 31 for names containing "PS_" (FPS_Controller and
            // LPS_Controller) and for ForceRenderRate, just past their 30 paced frames. Every
            // other script gets 61 frames.
            run.Frames(type == "test" ? 400 : type.Contains("PS_") || type == "ForceRenderRate" ? 31 : 61);
            Console.SetOut(console);
            // Split into lines with the empty ones dropped, so a trailing newline adds no empty
            // entry.
            string[] lines = log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            string shown;
            switch (type)
            {
                case "test":
                    // The printed lines are followed by the number of test objects; the expected 2
                    // is the original and its clone.
                    shown = string.Join(",", lines) + " " + UnityEngine.Object.FindObjectsOfType<Shooting.test>().Length;
                    break;
                case "test2":
                case "ButtonTest":
                    shown = "";
                    break;
                case "UIwatcher":
                    shown = string.Join(",", lines);
                    break;
                case "EventTriggerHandler":
                    shown = g.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers.Single().eventID.ToString();
                    break;
                case "DelayCurve":
                    Vector3[] graph = g.GetComponent<MeshFilter>().mesh.vertices;
                    // The expected "300 True" is the vertex count of the curve's mesh and whether
                    // its last vertex lies above zero.
                    shown = graph.Length + " " + (graph.Last().y > 0);
                    break;
                case "TestSequential":
                    // Only the first four lines are kept, which fixes the order of the first
                    // calls: Start, then FixedUpdate, Update, FixedUpdate.
                    shown = string.Join(",", lines.Take(4));
                    break;
                case "Emit":
                    shown = View.Texts()[0] + " " + UnityEngine.Object.FindObjectsOfType<BulletScript>().Length;
                    break;
                case "TestShader":
                    // Requiring fixedTime greater than 0 rules out a match where both values are
                    // still 0.
                    shown = (g.GetComponent<Renderer>().material.mainTextureOffset.y == 2 * Time.fixedTime && Time.fixedTime > 0).ToString();
                    break;
                case "TestMovie":
                    shown = (g.GetComponent<RawImage>().texture as MovieTexture).isPlaying.ToString();
                    break;
                case "ExampleWheelController":
                    float amount = g.GetComponent<Renderer>().material.GetFloat("_MotionAmount");
                    // The value must have moved off 0 but stay at most 0.25.
                    shown = (amount > 0 && amount <= 0.25f).ToString();
                    break;
                case "TestVectorAngle":
                case "TextFpsTMP":
                case "TextLpsTMP":
                    shown = g.GetComponent<TextMeshPro>().text;
                    break;
                case "TextFpsScript":
                case "TextLpsScript":
                case "RunningData":
                    // Only the first line of the UI text is compared, so any further lines may
                    // vary.
                    shown = g.GetComponent<Text>().text.Split('\n')[0];
                    break;
                case "Menu":
                    shown = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
                    break;
                default:
                    // The pacing scripts: 30 frames or ticks at 60 Hz (50 for ForceRenderRate) take half a second or more.
                    shown = (clock.ElapsedMilliseconds >= 480).ToString();
                    break;
            }
            // Only the first exception's type name is appended, so the expected strings in the
            // test hold only while no exception has been logged.
            return shown + (Engine.Exceptions.Count == 0 ? "" : " " + Engine.Exceptions[0].GetType().Name);
        }

        [Fact]
        public void EachDeveloperScriptAddedToTheRunningGameDoesWhatItsCodeSays()
        {
            Dictionary<string, string> seen = Game.Play(() => new[]
            {
                "test", "test2", "Emit", "TestSequential", "TestVectorAngle", "TestShader", "TestMovie", "ButtonTest",
                "ExampleWheelController", "TextFpsScript", "TextFpsTMP", "TextLpsScript", "TextLpsTMP",
                "FPS_Controller", "LPS_Controller", "ForceRenderRate", "UIwatcher", "EventTriggerHandler", "DelayCurve", "RunningData", "Menu"
            }.ToDictionary(t => t, Shows));
            // The clone's data is its own: the original still shows 10 and 5 after the clone's change.
            // The clone makes no clone of its own.
            Assert.Equal("name:10,name:5,name0:13,name0:15,name:10,name:5 2", seen["test"]);
            Assert.Equal("Start,FixedUpdate,Update,FixedUpdate", seen["TestSequential"]);
            // The first text on screen, then 427 BulletScript objects found after the run.
            Assert.Equal("弹量：420 427", seen["Emit"]);
            // 0.7853982 is π/4, which is 45 degrees in radians.
            Assert.Equal("(1.0, 1.0, 0.0)\n(0.0, 0.0, 0.0)\n0.7853982", seen["TestVectorAngle"]);
            foreach (string type in new[] { "test2", "ButtonTest" })
                Assert.Equal("", seen[type]);
            foreach (string type in new[] { "TestShader", "TestMovie", "ExampleWheelController", "FPS_Controller", "LPS_Controller", "ForceRenderRate" })
                Assert.Equal(type + " True", type + " " + seen[type]);
            Assert.Equal("如果没点击到UGUI上的任何东西，就会返回false", seen["UIwatcher"]);
            Assert.Equal("PointerEnter", seen["EventTriggerHandler"]);
            Assert.Equal("300 True", seen["DelayCurve"]);
            Assert.Equal("Bullet:0", seen["RunningData"]);
            // Its "play" button, clicked, loads the barrage stage.
            Assert.Equal("STG", seen["Menu"]);
            // The Text scripts show two decimals before the unit and the TextMeshPro ones show
            // one; the number itself varies from run to run.
            Assert.Matches(@"^\d+\.\d\dfps$", seen["TextFpsScript"]);
            Assert.Matches(@"^\d+\.\dfps$", seen["TextFpsTMP"]);
            Assert.Matches(@"^\d+\.\d\dlps$", seen["TextLpsScript"]);
            Assert.Matches(@"^\d+\.\dlps$", seen["TextLpsTMP"]);
        }
    }
}
