/*
 * Holds static state shared by every scene: the current and previous stage data, the replay, saved
 * data, settings, input and a cache of barrage files. SettingData is loaded through
 * Settings.LoadORCreate when the class is first used.
 */
using Shooting;
using System.Collections.Generic;
using System.IO;

namespace Shooting
{
    public class GlobalDataPackage
    {
        public const int WindowWidth = 640;
        public const int WindowHeight = 480;
        public static StageDataPackage PresentStageData;
        public static StageDataPackage LastStageData;
        public static Replay Rep;

        /*Melretor*/
        public static Shooting.Data.PlayerData_Touhou PData;
        public static Shooting.Data.MelretorData BData;
        public static bool OnPause = false;
        public static GameType GameName = GameType.ProjectMelretor;

        public static KeyData KClass = new KeyData();
        public static Settings SettingData = Settings.LoadORCreate();
        public static string BarrageFilePath = null;
        public static Dictionary<string, BarrageData.Barrage> BarrageCathe = new Dictionary<string, BarrageData.Barrage>();

        public static bool ShowRegion = true;
        public static AICtrlMode CtrlMode = AICtrlMode.PressCMelretorCtrl;
        public static Dictionary<string, string> StageNameDic = new Dictionary<string, string>
        {
            // Stage name (as SetReplayInfo records it) -> scene name.
            { "St0", "TouhouStage" },
            { "1-1", "MelretorStage01" },
            { "1-2", "MelretorStage02" },
            { "STG", "STG" },
        };
        /// <summary>
        /// StageTimeController reads and writes this from its slider.
        /// </summary>
        public static int TestStartTime = 0;

        /// <summary>
        /// Walks Path depth-first and keys each .brg file by the path Directory.GetFiles returns.
        /// Dictionary.Add throws on a repeated key, so loading the same folder twice fails.
        /// </summary>
        public static void LoadBarrageCathe(string Path)
        {
            string[] FileArray = Directory.GetFiles(Path, "*.brg");
            foreach (var key in FileArray)
            {
                BarrageCathe.Add(key, BarrageData.Barrage.Load(key));
            }
            string[] DirArray = Directory.GetDirectories(Path);
            foreach (var key in DirArray)
            {
                LoadBarrageCathe(key);
            }
        }
    }



}
