/*
 * Checks model and effect behaviours driven by simulated frames and touches. The AR viewer places,
 * drags, turns, scales and randomly walks a model. Head look IK bends a bone chain toward a
 * target. A missile flies a curve with a scaled effect and a single end callback. An animation
 * sound repeats with a looping clip. A board piece moves over time. Helpers build clip sets, bone
 * chains and a launched missile, and each test sets up its own scene after TestEnv.Reset.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AudioService;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ModelEffectsTests
    {
        /// <summary>
        /// Adds each named clip with the given length, using Loop or Once wrapping from the flag.
        /// </summary>
        private static Animation Clips(GameObject go, params (string name, float length, bool loop)[] clips)
        {
            Animation animation = go.AddComponent<Animation>();
            foreach (var c in clips)
            {
                animation.AddClip(new AnimationClip { length = c.length, wrapMode = c.loop ? WrapMode.Loop : WrapMode.Once }, c.name);
            }
            return animation;
        }

        [Fact]
        public void ArViewerPlacesDragsTurnsScalesAndWalks()
        {
            TestEnv.Reset();
            // SetTouches with no arguments clears any simulated touches.
            Input.SetTouches();
            new GameObject("Boot").AddComponent<FingerInputManager>();
            var root = new GameObject("AR");
            ArPicker picker = root.AddComponent<ArPicker>();
            var eye = new GameObject("Eye");
            eye.transform.SetParent(root.transform);
            eye.transform.position = new Vector3(0f, 0f, -5f);
            Camera camera = eye.AddComponent<Camera>();
            // One frame lets the picker find its child camera before anything is placed.
            EngineLoop.Frame(0.1f);

            var hero = new GameObject("Hero");
            hero.AddComponent<BoxCollider>();
            Animation animation = Clips(hero, ("idle", 1f, true), ("walk", 1f, true), ("wave", 0.5f, false));
            var model = new ModelAsset(hero);
            // Placing turns the model toward the camera at z -5 and sets scale 0.3 and layer 10.
            // It plays the "wave" clip and starts the "Play_Hello" sound.
            picker.Place(Vector3.zero, model, "wave", "Play_Hello");
            Assert.True(hero.transform.forward == Vector3.back);
            Assert.True(hero.transform.localScale == Vector3.one * 0.3f);
            Assert.Equal(10, hero.layer);
            Assert.True(animation.IsPlaying("wave"));
            Assert.Contains("Play_Hello", MonoSingleton<AudioService>.GetInstance().Playing.Values);
            // After 1 s, longer than the 0.5 s one-shot "wave" clip, the model is back on the
            // looping "idle" clip.
            TestEnv.Frames(20, 0.05f);
            Assert.True(animation.IsPlaying("idle"));

            Vector2 onModel = camera.WorldToScreenPoint(Vector3.zero);
            // A one-finger drag that starts on the model's screen point moves the model. This
            // 2000-pixel drag lands it at x = 2.
            TestEnv.Touch(TouchPhase.Began, onModel);
            TestEnv.Touch(TouchPhase.Moved, onModel + new Vector2(2000f, 0f));
            Assert.Equal(2f, hero.transform.position.x, 3);
            TestEnv.Touch(TouchPhase.Ended, onModel + new Vector2(2000f, 0f));
            // A drag that starts away from the model leaves the model where it is.
            TestEnv.Touch(TouchPhase.Began, new Vector2(10f, 10f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(400f, 10f));
            Assert.Equal(2f, hero.transform.position.x, 3);
            TestEnv.Touch(TouchPhase.Ended, new Vector2(400f, 10f));

            onModel = camera.WorldToScreenPoint(hero.transform.position);
            // Two fingers that both move 10 px sideways turn the model to a yaw of 152°.
            TestEnv.Touch(TouchPhase.Began, onModel, onModel + new Vector2(0f, 100f));
            TestEnv.Touch(TouchPhase.Moved, onModel + new Vector2(10f, 0f), onModel + new Vector2(10f, 100f));
            Assert.Equal(180f - 28f, hero.transform.eulerAngles.y, 1);
            // Spreading the two fingers from 100 px apart to 132 px apart doubles the scale to
            // 0.6.
            TestEnv.Touch(TouchPhase.Moved, onModel + new Vector2(10f, -10f), onModel + new Vector2(10f, 110f));
            TestEnv.Touch(TouchPhase.Moved, onModel + new Vector2(10f, -16f), onModel + new Vector2(10f, 116f));
            Assert.Equal(0.3f * 2f, hero.transform.localScale.x, 3);
            // Touches are cleared so that the walk below runs without touch input.
            TestEnv.Touch(TouchPhase.Ended, onModel, onModel);
            Input.SetTouches();

            // The random seed is fixed so the walk target is the same on every run.
            Random.InitState(3);
            Vector3 start = hero.transform.position;
            picker.StartRandomWalk();
            Assert.True(animation.IsPlaying("walk"));
            TestEnv.Frames(20, 0.1f);
            // After 2 s the model is partway along a walk of exactly 1 unit. By 3.5 s it has
            // arrived and switched from "walk" to "idle".
            Assert.InRange(Vector3.Distance(start, hero.transform.position), 0.5f, 0.9f);
            TestEnv.Frames(15, 0.1f);
            Assert.Equal(1f, Vector3.Distance(start, hero.transform.position), 3);
            Assert.True(animation.IsPlaying("idle"));

            picker.StartRandomWalk();
            TestEnv.Frames(5, 0.1f);
            // Placing again during a walk stops the walk and moves the model to the new point.
            // Passing null for the clip and sound skips both.
            picker.Place(new Vector3(1f, 0f, 1f), model, null, null);
            TestEnv.Frames(30, 0.1f);
            Assert.True(TestEnv.Near(hero.transform.position, new Vector3(1f, 0f, 1f)));

            onModel = camera.WorldToScreenPoint(hero.transform.position);
            TestEnv.Touch(TouchPhase.Began, onModel, onModel + new Vector2(0f, 100f));
            // Narrowing the finger gap from 100 px to 60 px halves the scale to 0.15.
            TestEnv.Touch(TouchPhase.Moved, onModel, onModel + new Vector2(0f, 80f));
            TestEnv.Touch(TouchPhase.Moved, onModel, onModel + new Vector2(0f, 60f));
            Assert.Equal(0.3f * 0.5f, hero.transform.localScale.x, 3);
            TestEnv.Touch(TouchPhase.Ended, onModel, onModel);
            Input.SetTouches();

            Assert.False(ArkitInterface.isSupportAR());
            // Without AR support the tracker still gives a field of view of 40 and an ambient
            // light of 0.5.
            Assert.Equal((40f, 0.5f), (ArkitInterface.UpdateAR().fovY, ArkitInterface.UpdateAR().lightAmbient));
        }

        private static Transform Bone(Transform parent, string name, Vector3 localPosition)
        {
            var go = new GameObject(name);
            // The bone keeps its local offset from the parent, and its world rotation is then set
            // to identity so every bone starts axis-aligned.
            go.transform.SetParent(parent, false);
            go.transform.localPosition = localPosition;
            go.transform.rotation = Quaternion.identity;
            return go.transform;
        }

        [Fact]
        public void HeadTurnsTowardATargetInFront()
        {
            TestEnv.Reset();
            var body = new GameObject("Hero");
            // The body stays inactive while its bones are added, so LookIK starts up only after
            // the named bones exist.
            body.SetActive(false);
            Transform spine = Bone(body.transform, "Bip01 Spine1", new Vector3(0f, 1f, 0f));
            Transform neck = Bone(spine, "Bip01 Neck", new Vector3(0f, 0.4f, 0f));
            Transform head = Bone(neck, "Bip01 Head", new Vector3(0f, 0.2f, 0f));
            LookIK ik = body.AddComponent<LookIK>();
            body.SetActive(true);
            Vector3 target = new Vector3(2f, 1.6f, 2f);
            ik.SetTarget(target);
            EngineLoop.Frame(0.1f);
            float first = Vector3.Angle(head.up, target - head.position);
            TestEnv.Frames(60, 0.1f);
            float last = Vector3.Angle(head.up, target - head.position);
            // Within 6 s the head's up axis turns to within 10° of the target in front, and the
            // spine bends by more than 5°.
            Assert.True(last < first && last < 10f, first + " " + last);
            Assert.True(Vector3.Angle(spine.up, Vector3.up) > 5f);

            // The target is put directly behind the head, and the head does not turn toward it.
            Vector3 behind = head.position - head.up * 3f;
            ik.SetTarget(behind);
            TestEnv.Frames(60, 0.1f);
            Assert.True(Vector3.Angle(head.up, behind - head.position) > 150f);

            var bare = new GameObject("Bare");
            LookIK lonely = bare.AddComponent<LookIK>();
            EngineLoop.Frame(0.1f);
            // A LookIK with no bones to drive removes itself after one frame. Unity's == on a
            // destroyed component makes this compare equal to null.
            Assert.True(lonely == null);
        }

        /// <summary>
        /// Builds a launcher with linear easing, speed 10, an effect scale running from 1 to 3, and
        /// two control points. It launches an inactive missile with a trail child from the origin
        /// to (10,0,10). The end callback records the frame number, so a duplicate call would show
        /// up as a second entry.
        /// </summary>
        private static (MissileShoot, Transform, ParticleScaler, List<int>) Missile(bool forbidCameraFollow = true)
        {
            TestEnv.Reset();
            MissileShoot shoot = new GameObject("Launcher").AddComponent<MissileShoot>();
            shoot.missileEaseType = iTween.EaseType.linear;
            shoot.missileSpeed = 10f;
            shoot.missileEfScaleCurve = AnimationCurve.Linear(0f, 1f, 1f, 3f);
            shoot.missileLeftCtrPoint = new Vector3(-5f, 0f, 10f);
            shoot.missileRightCtrPoint = new Vector3(5f, 0f, 10f);
            Transform missile = new GameObject("Missile").transform;
            new GameObject("Trail").transform.SetParent(missile);
            missile.gameObject.SetActive(false);
            ParticleScaler scaler = new GameObject("Effect").AddComponent<ParticleScaler>();
            Transform earth = new GameObject("Earth").transform;
            var eye = new GameObject("Eye").AddComponent<Camera>();
            eye.transform.position = new Vector3(0f, 0f, -30f);
            shoot.MissileInit(missile, earth, eye, scaler);
            var ends = new List<int>();
            // The last argument is forbidCameraFollow.
            shoot.LaunchMissileByPosition(Vector3.zero, new Vector3(10f, 0f, 10f), () => ends.Add(Time.frameCount), forbidCameraFollow);
            return (shoot, missile, scaler, ends);
        }

        [Fact]
        public void MissileFliesItsPathAndEndsOnce()
        {
            var (shoot, missile, _, ends) = Missile();
            EngineLoop.Frame(0.1f);
            EngineLoop.Frame(0.1f);
            // Within two frames the launch turns on both the missile and its trail.
            Assert.True(missile.gameObject.activeSelf);
            Assert.True(missile.GetChild(0).gameObject.activeSelf);
            // Flies until the missile sits exactly on the target, with a cap of 40 frames.
            for (int i = 0; i < 40 && !(missile.position == new Vector3(10f, 0f, 10f)); i++)
            {
                EngineLoop.Frame(0.1f);
            }
            // Reaching the target alone does not call the end callback.
            Assert.Empty(ends);
            // Stopping leads to exactly one end callback. A second stop adds no further call.
            shoot.StopLaunchMissile();
            TestEnv.Frames(20, 0.1f);
            Assert.Single(ends);
            shoot.StopLaunchMissile();
            TestEnv.Frames(20, 0.1f);
            Assert.Single(ends);

            (shoot, missile, _, ends) = Missile();
            // The second launch is stopped after 0.5 s. It still ends exactly once and never
            // reaches the target.
            TestEnv.Frames(5, 0.1f);
            shoot.StopLaunchMissile();
            TestEnv.Frames(40, 0.1f);
            Assert.Single(ends);
            Assert.False(missile.position == new Vector3(10f, 0f, 10f));
        }

        [Fact]
        public void MissileUpdatesItsEffectScaleAlongTheFlight()
        {
            var (_, _, scaler, _) = Missile(false);
            TestEnv.Frames(8, 0.1f);
            // Mid-flight, with camera follow allowed, the effect scale lies strictly between the
            // curve's end values of 1 and 3.
            Assert.InRange(scaler.particleScale, 1.1f, 2.9f);
        }

        [Fact]
        public void SoundRepeatsWithTheClip()
        {
            TestEnv.Reset();
            var go = new GameObject("Hero");
            Animation animation = Clips(go, ("attack", 0.5f, true));
            AnimationSound sound = go.AddComponent<AnimationSound>();
            animation.Play("attack");
            Dictionary<uint, string> playing = MonoSingleton<AudioService>.GetInstance().Playing;
            // The first sound starts right away.
            sound.StartAnimationSound(animation, "attack", "Play_Sword");
            Assert.Single(playing);
            // Over 1 s of the 0.5 s looping clip the sound plays three times, once at the start
            // and once per loop.
            TestEnv.Frames(10, 0.1f);
            Assert.Equal(3, playing.Count);
            // Once the animation stops, no more sounds start.
            animation.Stop();
            TestEnv.Frames(20, 0.1f);
            Assert.Equal(3, playing.Count);
        }

        [Fact]
        public void BoardPieceMovesOntoItsTarget()
        {
            TestEnv.Reset();
            RichManChessLogic piece = new GameObject("Piece").AddComponent<RichManChessLogic>();
            // The piece is a little past 3.4 of its 4 units after 21 frames. After 4 more frames
            // it is exactly on target and no longer moving.
            piece.StartMoving(0.8f, Time.realtimeSinceStartup, new Vector3(4f, 0f, 0f));
            TestEnv.Frames(21);
            Assert.InRange(piece.transform.localPosition.x, 3.4f, 3.6f);
            TestEnv.Frames(4);
            Assert.True(piece.transform.localPosition == new Vector3(4f, 0f, 0f));
            Assert.False(piece.IsMoveing);

            // A new move issued mid-move starts from the previous target (8,0,0), not from the
            // piece's current in-between position.
            piece.StartMoving(1f, Time.realtimeSinceStartup, new Vector3(8f, 0f, 0f));
            EngineLoop.Frame(0.1f);
            piece.StartMoving(1f, Time.realtimeSinceStartup, new Vector3(8f, 4f, 0f));
            Assert.True(piece.StartPos == new Vector3(8f, 0f, 0f));
            // A zero-duration move puts the piece on its target at the next frame.
            piece.StartMoving(0f, Time.realtimeSinceStartup, new Vector3(0f, 0f, 0f));
            EngineLoop.Frame(0.1f);
            Assert.True(piece.transform.localPosition == Vector3.zero);
            Assert.Equal(6, new RichManGameDiceAnimation().Pos.Length);
        }
    }
}
