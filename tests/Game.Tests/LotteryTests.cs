/*
 * Xunit checks for the star-sign lottery components: sky placement of stars from right ascension
 * and declination, the launch HUD's readout and pan rotation, the growing and shrinking star line,
 * and the picture tint fade. Each test first calls TestEnv.Reset, then drives time only through
 * EngineLoop.Frame or TestEnv.Frames, so every timing below is an exact sum of the frame lengths
 * passed in.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LotteryTests
    {
        /// <summary>
        /// Builds a star whose RA hours and DEC degrees sit in the x component, with minutes and
        /// seconds left at zero.
        /// </summary>
        private static LotteryConfig.Star Star(float raH, float decD)
        {
            return new LotteryConfig.Star { RA = new Vector3(raH, 0f, 0f), DEC = new Vector3(decD, 0f, 0f), ShowType = LotteryConfig.StarShowType.White2 };
        }

        [Fact]
        public void SkyLayoutPlacesStarsOnTheSphere()
        {
            TestEnv.Reset();
            var go = new GameObject("sky");
            // The object stays inactive while Radius and StarSignsData are filled in, so the
            // component's activation code runs only at SetActive(true) and sees the finished data.
            go.SetActive(false);
            LotteryConfig config = go.AddComponent<LotteryConfig>();
            config.Radius = 100f;
            config.StarSignsData = new[]
            {
                new LotteryConfig.StarSigns { StarsData = new[] { Star(6f, 0f), Star(0f, 90f) }, PicturePosStar = Star(18f, 0f), StarSignsType = ResData.RES_CHOOSE_STARSIGNS_TYPE.RES_CHOOSE_STARSIGNS_TYPE_LEO },
                new LotteryConfig.StarSigns { StarsData = new[] { Star(12f, -90f) }, PicturePosStar = Star(0f, 0f) },
            };
            go.SetActive(true);

            LotteryConfig.StarSigns first = config.StarSignsData[0];
            // Star-sign indices count from 1 in array order.
            Assert.Equal((1, 2), (first.StarSignIndex, config.StarSignsData[1].StarSignIndex));
            // Each star lands at radius 100: RA 6h with DEC 0 gives +x, DEC 90 gives +y, RA 18h
            // gives -x, and DEC -90 gives -y.
            Assert.True(first.StarsData[0].SkyBallPos == new Vector3(100f, 0f, 0f));
            Assert.True(first.StarsData[1].SkyBallPos == new Vector3(0f, 100f, 0f));
            Assert.True(first.PicturePosStar.SkyBallPos == new Vector3(-100f, 0f, 0f));
            Assert.True(config.StarSignsData[1].StarsData[0].SkyBallPos == new Vector3(0f, -100f, 0f));
            Assert.Equal((int)ResData.RES_CHOOSE_STARSIGNS_TYPE.RES_CHOOSE_STARSIGNS_TYPE_LEO, first.StarSignsTypeInt);
            // The White2 show type is expected to report 9 as its integer form.
            Assert.Equal(9, first.StarsData[0].ShowTypeInt);

            // 90.5° ÷ 15 = 6.033 h, which is 6 h 2 min. -30.5° becomes -30° and 30 arcminutes,
            // with the sign carried only on the degrees.
            Assert.Equal(new Vector3(6f, 2f, 0f), LotteryConfig.ConvertLongitudeToRa(90.5f));
            Assert.Equal(new Vector3(-30f, 30f, 0f), LotteryConfig.ConvertLatitudeToDec(-30.5f));
        }

        [Fact]
        public void HudTurnsThePansAndShowsTheFacing()
        {
            TestEnv.Reset();
            var earth = new GameObject("earth").transform;
            LotteryLaunchHud hud = new GameObject("hud").AddComponent<LotteryLaunchHud>();
            hud.earthTrans = earth;
            hud.starPan1Trans = new GameObject("pan1").transform;
            hud.starPan2Trans = new GameObject("pan2").transform;
            hud.curForwardRaLabel = new GameObject("ra").AddComponent<UILabel>();
            hud.curForwardDecLabel = new GameObject("dec").AddComponent<UILabel>();

            // An earth yaw of 90 reads as 6h and a yaw of 0 reads as 12h. The 0.01° of pitch adds
            // 36 arcseconds to the declination.
            earth.eulerAngles = new Vector3(30.01f, 90f, 0f);
            EngineLoop.Frame(0.1f);
            Assert.Equal("6h0m0s", hud.curForwardRaLabel.text);
            // Only the prefix is compared because float rounding can change the last digits of the
            // seconds.
            Assert.StartsWith("-30°0'3", hud.curForwardDecLabel.text);
            // A localEulerAngles z of -45 reads back as 315.
            Assert.Equal(360f - 45f, hud.starPan1Trans.localEulerAngles.z, 2);
            Assert.Equal(45f, hud.starPan2Trans.localEulerAngles.z, 2);

            earth.eulerAngles = Vector3.zero;
            EngineLoop.Frame(0.1f);
            Assert.Equal("12h0m0s", hud.curForwardRaLabel.text);
        }

        [Fact]
        public void StarLineGrowsAndShrinks()
        {
            TestEnv.Reset();
            var go = new GameObject("line");
            go.AddComponent<MeshFilter>();
            MeshRenderer renderer = go.AddComponent<MeshRenderer>();
            LotteryStarLine line = go.AddComponent<LotteryStarLine>();
            // With a 0.4 s fade, the tip is halfway after 0.2 s (10 of the 20 units) and at the
            // end after 0.4 s. The width between vertices 0 and 1 stays at lineWidth throughout.
            line.fadeTotalTime = 0.4f;
            line.lineWidth = 2f;
            Vector3 begin = new Vector3(0f, 0f, 100f), end = new Vector3(20f, 0f, 100f);
            line.InitWithData(begin, end, Vector3.zero);
            line.BeginFadeInAni();
            Assert.True(renderer.enabled);

            EngineLoop.Frame(0.2f);
            Mesh mesh = go.GetComponent<MeshFilter>().mesh;
            // Vertices 2 and 3 form the moving tip and 0 and 1 form the fixed base. Their
            // midpoints are taken into world space for comparison.
            Vector3 tip = go.transform.TransformPoint((mesh.vertices[2] + mesh.vertices[3]) * 0.5f);
            Assert.True(tip == new Vector3(10f, 0f, 100f));
            Assert.Equal(2f, (mesh.vertices[0] - mesh.vertices[1]).magnitude, 3);
            EngineLoop.Frame(0.2f);
            tip = go.transform.TransformPoint((mesh.vertices[2] + mesh.vertices[3]) * 0.5f);
            Assert.True(tip == end);
            Assert.True(go.transform.TransformPoint((mesh.vertices[0] + mesh.vertices[1]) * 0.5f) == begin);

            LotteryStarLine ended = null;
            // The callback fires only once the whole 0.4 s has passed, and it receives the line
            // itself. At that point the renderer is turned off and the mesh is released.
            line.BeginFadeOutAni(l => ended = l);
            EngineLoop.Frame(0.2f);
            Assert.Null(ended);
            EngineLoop.Frame(0.2f);
            Assert.Same(line, ended);
            Assert.False(renderer.enabled);
            Assert.Null(go.GetComponent<MeshFilter>().mesh);
        }

        [Fact]
        public void PictureFadesItsTint()
        {
            TestEnv.Reset();
            var go = new GameObject("picture");
            MeshRenderer renderer = go.AddComponent<MeshRenderer>();
            LotteryStarSignsPicture picture = go.AddComponent<LotteryStarSignsPicture>();
            picture.fadeInCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
            picture.fadeOutCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
            picture.SetMeshRenderer(renderer);
            // A zero-length frame lets per-frame setup run without moving the fade curves.
            EngineLoop.Frame(0f);

            int fadedIn = 0;
            picture.BeginFadeInAni(() => fadedIn++);
            EngineLoop.Frame(0.25f);
            // The tint alpha tops out at 0.5, so 0.25 s into a linear one-second curve gives 0.25
            // × 0.5 = 0.125.
            Assert.Equal(0.125f, renderer.material.GetColor("_TintColor").a, 3);
            Assert.Equal(0, fadedIn);
            TestEnv.Frames(3, 0.25f);
            Assert.Equal(0.5f, renderer.material.GetColor("_TintColor").a, 3);
            Assert.Equal(1, fadedIn);

            int fadedOut = 0;
            picture.BeginFadeOutAni(() => fadedOut++);
            // Three quarter-second steps of fade-out leave 0.25 × 0.5 = 0.125. Two more steps
            // finish the fade and call the callback exactly once.
            TestEnv.Frames(3, 0.25f);
            Assert.Equal(0.125f, renderer.material.GetColor("_TintColor").a, 3);
            Assert.Equal(0, fadedOut);
            TestEnv.Frames(2, 0.25f);
            Assert.Equal(0f, renderer.material.GetColor("_TintColor").a, 3);
            Assert.Equal(1, fadedOut);
        }
    }
}
