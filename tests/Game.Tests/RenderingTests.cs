/*
 * Checks scene rendering setup against content the tests write into a temporary Resources folder.
 * It covers material lookup by path, applying serialized materials, lightmaps and child placement
 * to instantiated scene objects, the order in which camera render pipes run, and prefab lightmap
 * data applied when a prefab is instantiated. WithSceneContent points Resources.root at a fresh
 * folder under TestEnv.Persistent and writes a material and a texture, plus the material list if
 * asked. It then runs the test body and restores the root. Each test calls TestEnv.Reset first so
 * engine state and logs start empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Framework.AssetService;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RenderingTests
    {
        /// <summary>Points the Resources folder at a scene content folder that the test writes.</summary>
        private static void WithSceneContent(bool withMaterialAsset, Action test)
        {
            // Saved so the finally block can restore the shipped folder even when an assertion
            // throws.
            string shipped = Resources.root;
            Resources.root = Path.Combine(TestEnv.Persistent, "Resources");
            // Deleting the folder first keeps files left by an earlier test, such as
            // Island.prefab.json, out of this one.
            if (Directory.Exists(Resources.root))
            {
                Directory.Delete(Resources.root, true);
            }
            Directory.CreateDirectory(Resources.root + "/Scene/Mat");
            Directory.CreateDirectory(Resources.root + "/Scene/Tex");
            Directory.CreateDirectory(Resources.root + "/Scene/PrefabMaterial");
            File.WriteAllText(Resources.root + "/Scene/Mat/Rock.asset.json", "{ \"type\": \"Material\" }");
            // The texture holds placeholder text; the tests only compare object identity from
            // Resources.Load, never pixel content.
            File.WriteAllText(Resources.root + "/Scene/Tex/rock.png", "placeholder");
            if (withMaterialAsset)
            {
                // Maps material path Scene/Mat/Rock to texture Scene/Tex/rock on _MainTex; leaving
                // this file out exercises the load-failure path.
                File.WriteAllText(Resources.root + "/Scene/PrefabMaterial/SceneMaterial_Serialize.asset.json",
                    "{ \"type\": \"SceneMaterialSerialize\", \"fields\": { \"Materials\": [ { \"MaterialPathName\": \"Scene/Mat/Rock\", " +
                    "\"Textures\": [ { \"TexPropertyName\": \"_MainTex\", \"TexPathName\": \"Scene/Tex/rock\" } ] } ] } }");
            }
            try
            {
                test();
            }
            finally
            {
                Resources.root = shipped;
            }
        }

        [Fact]
        public void SceneMaterialsAreKeyedByPath()
        {
            TestEnv.Reset();
            WithSceneContent(true, () =>
            {
                SceneMaterialSerializeMgr.LoadSceneMaterials();
                Assert.Equal("Scene/Tex/rock", SceneMaterialSerializeMgr.SceneMaterials["Scene/Mat/Rock"].Textures[0].TexPathName);
            });
            WithSceneContent(false, () =>
            {
                SceneMaterialSerializeMgr.LoadSceneMaterials();
                // Without the list, the map is expected to be emptied rather than keep the
                // previous call's entry, and a failure line is logged.
                Assert.Empty(SceneMaterialSerializeMgr.SceneMaterials);
                Assert.True(TestEnv.Logged("SceneMaterialSerialize Load Failed"));
            });
        }

        [Fact]
        public void SceneRenderablesGetMaterialsLightmapsAndPlacement()
        {
            TestEnv.Reset();
            WithSceneContent(true, () =>
            {
                SceneMaterialSerializeMgr.LoadSceneMaterials();
                // The render info key is Wall while the node is named Wall(Clone), so the test
                // expects the clone suffix to be ignored when matching renderers.
                var house = new GameObject("House(Clone)");
                var wall = new GameObject("Wall(Clone)");
                wall.transform.SetParent(house.transform);
                MeshRenderer renderer = wall.AddComponent<MeshRenderer>();
                // The wall is inactive, so the assertions also cover renderers on inactive
                // children.
                wall.SetActive(false);
                var door = new GameObject("Door");
                door.transform.SetParent(wall.transform);
                var info = new SceneRenderableInfo
                {
                    RenderInfo = new[] { new RenderableRenderInfo { Key = "Wall", MaterialPaths = new[] { "Scene/Mat/Rock" }, LightmapIndex = 2, LightmapTilingOffset = new Vector4(0.5f, 0.5f, 0.25f, 0f) } },
                    ChildSpaceInfos = new[]
                    {
                        new SpaceInfo { NodeName = "Wall(Clone)", Pos = Vector3.zero, Rot = Quaternion.identity, Scl = Vector3.one },
                        new SpaceInfo { NodeName = "Door", Pos = new Vector3(1f, 2f, 3f), Rot = Quaternion.Euler(0f, 90f, 0f), Scl = new Vector3(2f, 2f, 2f) },
                    },
                };

                // Returns the assets loaded for the scene; two are expected, the material and its
                // texture.
                object assets = SceneSerialize.SerializeIn(house, info);
                Material material = renderer.sharedMaterials[0];
                Assert.Same(Resources.Load("Scene/Mat/Rock"), material);
                Assert.Same(Resources.Load("Scene/Tex/rock"), material.GetTexture("_MainTex"));
                Assert.Equal((2, new Vector4(0.5f, 0.5f, 0.25f, 0f)), (renderer.lightmapIndex, renderer.lightmapTilingOffset));
                // Door is placed from its SpaceInfo entry with position (1, 2, 3) and scale 2,
                // relative to its parent.
                Assert.True(door.transform.localPosition == new Vector3(1f, 2f, 3f));
                Assert.True(door.transform.localScale == new Vector3(2f, 2f, 2f));
                Assert.Equal(2, ((List<BaseAsset>)assets).Count);

                // Releasing empties the returned list and unloads the material, so a fresh Load
                // yields a different object.
                SceneSerialize.ReleaseSceneSerializeMaterial(assets);
                Assert.Empty((List<BaseAsset>)assets);
                Assert.NotSame(material, Resources.Load("Scene/Mat/Rock"));
            });
        }

        /// <summary>
        /// Each test pipe adds its name to a shared list when the chain runs it, so the list order
        /// shows the call order.
        /// </summary>
        private class Pipe : ForwardRenderPipe
        {
            public List<string> Runs;
            public string Name;

            public override void PreRender() { Runs.Add(Name); }
        }

        private class PostPipe : DeferredRenderPipe
        {
            public List<string> Runs;
            public string Name;

            public override void PostRender() { Runs.Add(Name); }
        }

        [Fact]
        public void RenderPipesRunAroundEachFrameInOrder()
        {
            TestEnv.Reset();
            var runs = new List<string>();
            var camera = new GameObject("Camera");
            camera.AddComponent<Camera>();
            var late = new Pipe { Runs = runs, Name = "pre2", ForwardOrder = 2 };
            // pre2 is attached before pre1, yet the run order below follows ForwardOrder rather
            // than attach order.
            RenderPipeChain.AttachPrePipe(camera, late);
            RenderPipeChain.AttachPrePipe(camera, new Pipe { Runs = runs, Name = "pre1", ForwardOrder = 1 });
            RenderPipeChain.AttachPostPipe(camera, new PostPipe { Runs = runs, Name = "post", DeferredOrder = 5 });
            // The chain is expected to hold a ClearPipe at the front of the pre pipes, ahead of
            // the attached ones.
            Assert.IsType<ClearPipe>(camera.GetComponent<RenderPipeChain>().allPrePipes[0]);

            // One frame runs the pre pipes by ascending order and then the post pipe: pre1, pre2,
            // post.
            EngineLoop.Frame(0.1f);
            Assert.Equal(new[] { "pre1", "pre2", "post" }, runs);
            // Detaching by the same instance removes only that pipe; the others keep running.
            RenderPipeChain.DetachPrePipe(camera, late);
            runs.Clear();
            EngineLoop.Frame(0.1f);
            Assert.Equal(new[] { "pre1", "post" }, runs);
        }

        [Fact]
        public void PrefabLightmapsApplyToTheInstance()
        {
            TestEnv.Reset();
            // Fog is turned on so the test can see that instantiating the prefab turns it off and
            // sets a black fog colour.
            RenderSettings.fog = true;
            WithSceneContent(false, () =>
            {
                // The prefab has one renderer entry with lightmap index 3 and tiling (1, 1, 0.5,
                // 0.5), and one lightmap loaded from the rock texture.
                File.WriteAllText(Resources.root + "/Scene/Island.prefab.json",
                    "{ \"name\": \"Island\", \"components\": [ { \"type\": \"MeshRenderer\" }, { \"type\": \"PrefabLightmapData\", \"fields\": { " +
                    "\"m_RendererInfo\": [ { \"renderer\": \"@\", \"lightmapIndex\": 3, \"lightmapTilingOffset\": [1, 1, 0.5, 0.5] } ], " +
                    "\"m_Lightmaps\": [ \"res:Scene/Tex/rock\" ] } } ] }");
                GameObject prefab = Resources.Load<GameObject>("Scene/Island");
                GameObject island = UnityEngine.Object.Instantiate(prefab);

                Assert.False(RenderSettings.fog);
                Assert.Equal(Color.black, RenderSettings.fogColor);
                // The prefab's first lightmap is expected to become the far map of
                // LightmapSettings slot 0.
                Assert.Same(prefab.GetComponent<PrefabLightmapData>().GetLightmaps()[0], LightmapSettings.lightmaps[0].lightmapFar);
                Renderer renderer = island.GetComponent<MeshRenderer>();
                Assert.Equal((3, new Vector4(1f, 1f, 0.5f, 0.5f)), (renderer.lightmapIndex, renderer.lightmapTilingOffset));
                // Index and tiling go to the instance only; the prefab's own renderer keeps the
                // default index of -1.
                Assert.Equal(-1, prefab.GetComponent<MeshRenderer>().lightmapIndex);
            });
        }
    }
}
