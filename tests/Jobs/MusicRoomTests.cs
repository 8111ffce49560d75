/*
 * Exercises the Music Room through Game.Play on prepared directories. OpenMusicRoom walks from the
 * title card to the room, and Playing reports the BGMPlayer's clip name, whether it is playing,
 * and its loop points as a single string. The first test seeds ScreenShot with screen0001.png, so
 * the screenshots taken with P must skip a name that is already used. The second test writes its
 * own WAV file under Resources/BGM so that the track runs past its loop end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Shooting;
using Shooting.Menu;
using UnityEngine;
using Xunit;

namespace Tests.Jobs
{
    public class MusicRoomTests
    {
        /// <summary> Opens Music Room from the main menu (the fifth item), reached from the title card. </summary>
        static Run OpenMusicRoom()
        {
            Run run = new Run("Title");
            // The title card shows PressStart first; Z then leads to the main menu, which can take
            // up to 600 frames to reach Start.
            run.Until(() => Play.Selected() == "PressStart", 100);
            run.Press(KeyCode.Z);
            run.Until(() => Play.Selected() == "Start", 600);
            // Four Down presses from Start reach the fifth item.
            for (int i = 0; i < 4; i++)
                run.Press(KeyCode.DownArrow);
            run.Press(KeyCode.Z, 30);
            return run;
        }

        static string Playing()
        {
            BGMPlayer bgm = BGMPlayer.Instance;
            // The fields are joined with spaces, as in "Op00 True 66987 3282380", giving the name,
            // the playing flag, the loop begin and the loop end.
            return string.Join(" ", bgm.ado.clip.name, bgm.ado.isPlaying, bgm.LoopBegin, bgm.LoopEnd);
        }

        [Fact]
        public void MusicRoomPlaysTheChosenTrackAndPWritesTheNextFreeScreenshot()
        {
            string dir = Game.NewDir();
            Directory.CreateDirectory(Path.Combine(dir, "ScreenShot"));
            // The file is empty and exists only to take the name screen0001.png.
            File.WriteAllBytes(Path.Combine(dir, "ScreenShot", "screen0001.png"), new byte[0]);
            List<string> seen = Game.Play(dir, () =>
            {
                Run run = OpenMusicRoom();
                List<string> s = new List<string> { Play.Screen() };
                // Down selects the second track. Z plays it, and the expected result is clip
                // Stage00, playing, with its loop points.
                run.Press(KeyCode.DownArrow);
                run.Press(KeyCode.Z);
                s.Add(Playing());
                s.Add(Play.Screen());
                // Two P presses save screen0000.png and then screen0002.png, because
                // screen0001.png is already taken.
                run.Press(KeyCode.P);
                run.Press(KeyCode.P);
                // X leaves the room, so the main menu shows MusicRoom selected and MenuMusicRoom
                // is gone.
                run.Press(KeyCode.X, 30);
                s.Add(Play.Selected() + " " + Play.Has<MenuMusicRoom>());
                s.Add(string.Join(" ", Directory.GetFiles("ScreenShot").Select(Path.GetFileName).OrderBy(f => f)));
                return s;
            });
            string[] room = seen[0].Split('|');
            Assert.Contains(room, e => e.StartsWith("标题菜单曲"));
            // Exactly three track entries must appear, in order from 0 to 2.
            Assert.Equal(new[] { "BGM_Name_0", "BGM_Name_1", "BGM_Name_2" }, room.Where(e => e.StartsWith("BGM_Name")).Select(e => e.Split(' ')[0]));
            Assert.Equal("Stage00 True 243310 9002483", seen[1]);
            Assert.Contains(seen[2].Split('|'), e => e.StartsWith("道中曲"));
            Assert.Equal("MusicRoom False", seen[3]);
            Assert.Equal("screen0000.png screen0001.png screen0002.png", seen[4]);
        }

        /// <summary>
        /// With a track longer than its loop (the shipped placeholders are 3 s), the visualiser's
        /// bars follow it and passing the preset loop end goes back by one loop length.
        /// </summary>
        [Fact]
        public void ATrackLoopsAtItsPresetPointsAndTheVisualiserFollowsIt()
        {
            string dir = Game.NewDir();
            // Op00: loop 66987..3282380; 8-bit mono square wave at 44100 Hz, 2 s past the loop end.
            byte[] samples = Enumerable.Range(0, 3282380 + 88200).Select(i => (byte)(i / 16 % 2 == 0 ? 200 : 56)).ToArray();
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "Resources", "BGM", "Op00.wav"))))
            {
                // The RIFF size is 36 plus the data length: 4 bytes for WAVE, 24 for the fmt chunk
                // and 8 for the data header.
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples.Length); w.Write("WAVEfmt ".ToCharArray());
                // The fmt chunk is 16 bytes: PCM format 1, one channel, 44100 Hz, 44100 bytes per
                // second, 1-byte blocks and 8 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(44100); w.Write(44100); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(samples.Length); w.Write(samples);
            }
            List<string> seen = Game.Play(dir, () =>
            {
                Run run = OpenMusicRoom();
                // Z on the first item plays Op00, and the visualiser's columns must have grown
                // above zero width.
                run.Press(KeyCode.Z, 10);
                AudioVisualizer visualiser = Object.FindObjectsOfType<AudioVisualizer>()[0];
                List<string> s = new List<string> { Playing(), (visualiser.Columns.Max(c => c.transform.localScale.x) > 0).ToString() };
                // The position is set 100 samples past the loop end. After one frame it should
                // read 66987 + 100 plus whatever plays in that frame, and the assert allows up to
                // 1500 samples for it.
                BGMPlayer.Instance.ado.timeSamples = 3282380 + 100;
                run.Frames(1);
                s.Add(BGMPlayer.Instance.ado.isPlaying + " " + (BGMPlayer.Instance.ado.timeSamples - 66987));
                return s;
            });
            Assert.Equal("Op00 True 66987 3282380", seen[0]);
            Assert.Equal("True", seen[1]);
            string[] after = seen[2].Split(' ');
            Assert.Equal("True", after[0]);
            Assert.InRange(int.Parse(after[1]), 100, 100 + 1500);
        }
    }
}
