/*
 * Covers startup: Boot running inside the engine loop, the VersionInfo helpers for version numbers
 * and strings, language choice from language.cfg and saved preferences, writing and reading
 * package version files, and timing slots in TimeDebugHelper that add up engine-clock time.
 * VersionInfo keeps its results in static members such as CurrentLanaguage and PkgExtVersions, so
 * most tests reset TestEnv first and clear caches they need reread.
 */
using System.IO;
using AGE;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Boot;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartupTests
    {
        [Fact]
        public void BootStartsInTheLoop()
        {
            TestEnv.Reset();
            new GameObject("Boot").AddComponent<Boot>();
            // Three frames give Boot's Start a chance to run and log the app version, and move
            // Time.frameCount to 3.
            TestEnv.Frames(3);
            Assert.True(TestEnv.Logged("Boot - Start(): app version 1.2.3.4"));
            Assert.Equal(3, Time.frameCount);
        }

        [Fact]
        public void VersionNumbers()
        {
            Assert.Equal(1020304u, VersionInfo.GetVersionNumber("1.2.3.4"));
            Assert.Equal(0x0001000200030004ul, VersionInfo.GetVersionNumberForGameSvr("1.2.3.4"));
            // Only a four-part version has its first part replaced with 0; a three-part string
            // comes back unchanged.
            Assert.Equal("0.2.3.4", VersionInfo.ZeroFirstVersionNum("1.2.3.4", "test"));
            Assert.Equal("1.2.3", VersionInfo.ZeroFirstVersionNum("1.2.3", "test"));
            Assert.Equal("1.2.3.4", VersionInfo.GetAppVersion());
            Assert.Equal("52817", VersionInfo.GetMainSvnVersion());
            Assert.Equal("1001", VersionInfo.GetBuildNumInApp());
        }

        [Fact]
        public void LanguageChoice()
        {
            TestEnv.Reset();
            PlayerPrefs.DeleteAll();
            // With no language.cfg the language is CHT, and an empty file is expected to keep that
            // default.
            VersionInfo.LoadReleaseInfo();
            Assert.Equal("CHT", VersionInfo.CurrentLanaguage);

            string config = Path.Combine(Directory.CreateDirectory(FileManager.CombinePath(FileManager.GetIFSExtractPath(), "PkgBase")).FullName, "language.cfg");
            File.WriteAllText(config, "");
            VersionInfo.LoadReleaseInfo();
            Assert.Equal("CHT", VersionInfo.CurrentLanaguage);

            // The saved chs matches the listed CHS ignoring case and is kept as typed; FR is not
            // listed, so the first entry EN is chosen and the saved key is deleted.
            File.WriteAllText(config, "EN, CHS");
            PlayerPrefs.SetString("SELECTED_LANGUAGE", "chs");
            VersionInfo.LoadReleaseInfo();
            Assert.Equal("chs", VersionInfo.CurrentLanaguage);

            PlayerPrefs.SetString("SELECTED_LANGUAGE", "FR");
            VersionInfo.LoadReleaseInfo();
            Assert.Equal("EN", VersionInfo.CurrentLanaguage);
            Assert.False(PlayerPrefs.HasKey("SELECTED_LANGUAGE"));
        }

        [Fact]
        public void PackageVersionFile()
        {
            TestEnv.Reset();
            string extract = FileManager.GetIFSExtractPath();
            // Version files are written scrambled, and the stored version joins CodeVersion and
            // ResourceVersion into four parts, so 1.2 and 3.5 give 1.2.3.5.
            TestEnv.WriteScrambled(extract + "/PkgBase/Config/ResourceVersion.txt", "[CodeVersion=1.2][ResourceVersion=3.5][Build=1001]");
            TestEnv.WriteScrambled(extract + "/PkgExt_3/PkgExt_Version_3.txt", "[CodeVersion=1.2][ResourceVersion=0.7][Build=1001]");
            VersionInfo.WritePkgBaseVersion();
            VersionInfo.WritePkgExtVersion(3);
            // Clearing the cache makes ReadPkgVersion read from disk again; extension 4 was never
            // written, so it reads as EmptyResourceVersion.
            VersionInfo.PkgExtVersions.Clear();

            VersionInfo.ReadPkgVersion();
            Assert.Equal("1.2.3.5", VersionInfo.PkgBaseVersion);
            Assert.Equal("1.2.0.7", VersionInfo.GetPkgExtVersion(3, false));
            Assert.Equal(VersionInfo.EmptyResourceVersion, VersionInfo.GetPkgExtVersion(4, false));

            // Build 999 does not match the app build 1001, so the stored base version is rejected
            // and reads as empty.
            TestEnv.WriteScrambled(extract + "/PkgBase/Config/ResourceVersion.txt", "[CodeVersion=1.2][ResourceVersion=3.6][Build=999]");
            VersionInfo.WritePkgBaseVersion();
            VersionInfo.ReadPkgVersion();
            Assert.Equal(VersionInfo.EmptyResourceVersion, VersionInfo.PkgBaseVersion);

            string file = extract + "/SelfWRRVersion.bytes";
            byte[] data = File.ReadAllBytes(file);
            // Cutting three bytes off the stored file fails the length check, which is logged and
            // leaves the base version empty.
            File.WriteAllBytes(file, data[..(data.Length - 3)]);
            VersionInfo.ReadPkgVersion(false);
            Assert.Equal(VersionInfo.EmptyResourceVersion, VersionInfo.PkgBaseVersion);
            Assert.True(TestEnv.Logged("ReadPkgVersion data length is invaild"));
        }

        [Fact]
        public void TimingSlotsAddUpFromTheEngineClock()
        {
            TestEnv.Reset();
            // Slot 1 collects 0.25 + 0.25 = 0.5 s from the two timed frames, and the 0.5 s frame
            // before the first BeginTime is not counted. Slot 0 stays 0, and ToString lists each
            // slot as index:time;.
            TimeDebugHelper helper = ActionDebugHelper.CreateTimeDebugHelper("skill", 2);
            TestEnv.Frames(1, 0.5f);
            helper.BeginTime(1);
            TestEnv.Frames(1, 0.25f);
            helper.EndTime(1);
            helper.BeginTime(1);
            TestEnv.Frames(1, 0.25f);
            helper.EndTime(1);
            Assert.Equal(0.5f, helper[1], 3);
            Assert.Equal("0:0;1:0.5;", helper.ToString());
            Assert.Same(helper, ActionDebugHelper.GetTimeDebugHelper("skill"));
            // Creating a helper again with an existing name returns a new helper, not the
            // registered one.
            Assert.NotSame(helper, ActionDebugHelper.CreateTimeDebugHelper("skill", 1));
            Assert.Null(ActionDebugHelper.GetTimeDebugHelper("none"));
        }
    }
}
