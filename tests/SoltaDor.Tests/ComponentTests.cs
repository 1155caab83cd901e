/*
 * Tests standalone scene components by building bare GameObjects, adding one component to each,
 * stepping the engine loop frame by frame and then checking transforms, meshes, materials, logs
 * and private fields. Make records every root object, and each test's finally block calls
 * DestroyAll, so children go with their roots. Tests that need Camera.main first disable every
 * existing main camera and enable them again afterwards. Static and input state (waypoints, keys,
 * touches, the Facebook paid flag) is reset in the same finally blocks. RunSeconds advances time
 * in EngineLoop.FixedDelta steps, and RunSecondsLogged also captures Console.Error for those
 * frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MagicArsenal;
using UniCore;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>The standalone components, each added to its own objects and run for frames.</summary>
    public class ComponentTests
    {
        /// <summary>
        /// Holds root objects only, since destroying a root also destroys its children.
        /// </summary>
        readonly List<GameObject> m_objects = new List<GameObject>();

        GameObject Make(string name, Vector3 position, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            // The parent is set first and the world position after it, so the position given is
            // always a world position, with or without a parent.
            go.transform.SetParent(parent, false);
            go.transform.position = position;
            if (parent == null)
            {
                m_objects.Add(go);
            }
            return go;
        }

        void DestroyAll()
        {
            foreach (GameObject go in m_objects)
            {
                // Unity's overloaded equality treats destroyed objects as null, so objects that
                // components such as destroyMe have already removed are skipped.
                if (go != null)
                {
                    UnityEngine.Object.DestroyImmediate(go);
                }
            }
        }

        static void RunSeconds(float seconds)
        {
            // The loop runs seconds / FixedDelta frames. The 0.001 margin stops float drift from
            // adding one extra frame: with a 1/30 s step, RunSeconds(1f) runs 30 frames and
            // RunSeconds(1f / 30f) runs exactly one.
            for (float t = 0f; t < seconds - 0.001f; t += EngineLoop.FixedDelta)
            {
                EngineLoop.RunFrame();
            }
        }

        /// <summary>Runs the frames and returns the engine's error log of them.</summary>
        static string RunSecondsLogged(float seconds)
        {
            TextWriter old = Console.Error;
            StringWriter log = new StringWriter();
            // Console.Error is swapped only for the frames, and finally restores it even if a
            // frame throws.
            Console.SetError(log);
            try
            {
                RunSeconds(seconds);
            }
            finally
            {
                Console.SetError(old);
            }
            return log.ToString();
        }

        static object Field(object o, string name)
        {
            // Finds only non-public fields declared on the object's own type. For any other name
            // GetField returns null, and the call then throws.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void CamerasFlyAlongWaypointsAndFollowTheCharacter()
        {
            // waypoints is static, so it is saved here and restored in finally for later tests.
            Transform[] oldWaypoints = WaypointCam.waypoints;
            // Other main cameras (the game's) step aside while this one is Camera.main.
            List<Camera> others = new List<Camera>();
            try
            {
                GameObject path = Make("Path", Vector3.zero);
                Make("A", new Vector3(0f, 0f, 100f), path.transform);
                Make("B", new Vector3(100f, 0f, 100f), path.transform);
                path.AddComponent<WaypointCam>();
                // A path with two children gives three waypoints: the path object itself, then A
                // and B.
                Assert.Equal(3, WaypointCam.waypoints.Length);

                GameObject fly = Make("FlyCam", new Vector3(0f, 0f, -100f));
                fly.AddComponent<FlyCam>();
                // Starting at z = -100 and moving 10 a second, 5 s gives z = -50.
                RunSeconds(5f);
                // Straight on at 10 a second towards the first point, the path itself.
                Assert.Equal(-50f, fly.transform.position.z, 0);
                Assert.Equal(0f, fly.transform.position.x, 2);
                // Ten more seconds at the same speed give -50 + 100 = 50, with no turn, since A
                // lies straight ahead.
                RunSeconds(10f);
                // Within 10 of it, it goes on to A, straight ahead.
                Assert.Equal(50f, fly.transform.position.z, 0);
                RunSeconds(6f);
                // Past A it turns right towards B.
                Assert.True(fly.transform.position.x > 1f, "at " + fly.transform.position);

                Camera main;
                // Camera.main finds the next enabled main camera, so the loop ends only when each
                // has been disabled and recorded.
                while ((main = Camera.main) != null)
                {
                    others.Add(main);
                    main.enabled = false;
                }
                GameObject camera = Make("Main Camera", new Vector3(0f, 10f, -10f));
                // The MainCamera tag makes this the Camera.main that CharacterMove positions.
                camera.tag = "MainCamera";
                camera.AddComponent<Camera>();
                GameObject hero = Make("Hero", new Vector3(5f, 0f, 5f));
                CharacterMove move = hero.AddComponent<CharacterMove>();
                // Adding CharacterMove also adds a CharacterController to the hero.
                Assert.NotNull(hero.GetComponent<CharacterController>());
                // One frame is enough for the camera to take up its follow position.
                RunSeconds(1f / 30f);
                // The camera looks at the character from 30 away.
                Assert.Equal(30f, Vector3.Distance(camera.transform.position, hero.transform.position), 2);
                Vector3 forward = camera.transform.forward;
                // Forward is flattened and normalised, so camera pitch doesn't tilt or slow the
                // walk.
                forward.y = 0;
                forward.Normalize();

                Input.SetKey(KeyCode.W, true);
                RunSeconds(1f);
                Input.SetKey(KeyCode.W, false);
                // 6 a second along the camera's flattened forward.
                Assert.Equal(0f, Vector3.Distance(new Vector3(5f, 0f, 5f) + forward * 6f, hero.transform.position), 2);

                Input.SetKey(KeyCode.E, true);
                // Holding E for 10/30 s turns the hero to a yaw of 10 degrees, which is 30 degrees
                // a second.
                RunSeconds(10f / 30f);
                Input.SetKey(KeyCode.E, false);
                Assert.Equal(10f, hero.transform.rotation.eulerAngles.y, 1);

                // The follow distance is applied on the next frame, so a change shows after one
                // step.
                move.distance = 50f;
                RunSeconds(1f / 30f);
                Assert.Equal(50f, Vector3.Distance(camera.transform.position, hero.transform.position), 2);
            }
            finally
            {
                // Keys are released again here in case an assertion failed while they were held.
                Input.SetKey(KeyCode.W, false);
                Input.SetKey(KeyCode.E, false);
                DestroyAll();
                foreach (Camera c in others)
                {
                    c.enabled = true;
                }
                WaypointCam.waypoints = oldWaypoints;
            }
        }

        [Fact]
        public void TestSceneWalksWithThePadTurnsWithASwipeAndLogsNumbers()
        {
            List<Camera> others = new List<Camera>();
            try
            {
                Camera main;
                while ((main = Camera.main) != null)
                {
                    others.Add(main);
                    main.enabled = false;
                }
                GameObject camera = Make("Main Camera", Vector3.zero);
                camera.tag = "MainCamera";
                camera.AddComponent<Camera>();
                // GameCamera picks up the hero as its target; the assertion after the first frame
                // checks this.
                GameCamera follow = camera.AddComponent<GameCamera>();
                GameObject hero = Make("Hero", Vector3.zero);
                CharacterController body = hero.AddComponent<CharacterController>();
                Joystick pad = Make("Pad", Vector3.zero).AddComponent<Joystick>();
                TestUI scene = Make("TestUI", Vector3.zero).AddComponent<TestUI>();
                scene.m_joystick = pad;
                scene.m_player = body;
                // MethodTest writes its number-formatting cases to the error log during the first
                // frame, which RunSecondsLogged captures.
                Make("MethodTest", Vector3.zero).AddComponent<MethodTest>();
                Make("EventSystem", Vector3.zero).AddComponent<EventSystem>();

                string log = RunSecondsLogged(1f / 30f);
                Assert.Same(hero.transform, follow.targetTransform);
                // The number test: a sign only where asked, then ten-thousands and hundred-millions.
                Assert.Contains("[1234, true] -> [+1234]", log);
                // 12345 / 10,000 = 1.2345, shown with two decimals.
                Assert.Contains("[12345] -> [1.23万]", log);
                // 1,230,456,789 / 100,000,000 = 12.30..., shown as 12.3.
                Assert.Contains("[1230456789] -> [12.3亿]", log);

                // The pad pushed fully up walks 6 a second away from the camera and faces that way.
                Vector3 away = camera.transform.forward;
                away.y = 0;
                away.Normalize();
                // The pad is pressed at the origin and dragged 200 px straight up; only the
                // positions of these events are read.
                pad.OnPointerDown(new PointerEventData(null) { position = Vector2.zero });
                pad.OnDrag(new PointerEventData(null) { position = new Vector2(0f, 200f) });
                RunSeconds(1f);
                pad.OnPointerUp(new PointerEventData(null));
                Assert.Equal(0f, Vector3.Distance(away * 6f, hero.transform.position), 2);
                // The hero's forward matches the flattened direction away from the camera, so the
                // body has turned to face where it walks.
                Assert.Equal(0f, Vector3.Distance(away, hero.transform.forward), 3);

                // A swipe 30 px right turns the camera's yaw back by 30 degrees.
                float yaw = follow.yawAngle;
                foreach (Touch t in new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100f, 100f) },
                                            new Touch { phase = TouchPhase.Moved, position = new Vector2(130f, 100f) },
                                            new Touch { phase = TouchPhase.Ended, position = new Vector2(130f, 100f) } })
                {
                    // Each phase is fed alone, with a TouchInput.Update after it, so began, moved
                    // and ended form one 30 px swipe: one degree of yaw per pixel.
                    Input.SetTouches(false, t);
                    TouchInput.Update();
                }
                Assert.Equal(yaw - 30f, follow.yawAngle, 3);
            }
            finally
            {
                // Clears all touches so that later tests start with none.
                Input.SetTouches(false);
                DestroyAll();
                foreach (Camera c in others)
                {
                    c.enabled = true;
                }
            }
        }

        [Fact]
        public void MoversTurnDriveAndDrawWithoutErrors()
        {
            try
            {
                GameObject local = Make("Local", Vector3.zero);
                local.AddComponent<MagicRotation>().rotateVector = new Vector3(0f, 90f, 0f);
                GameObject world = Make("World", Vector3.zero);
                // The object is first tipped 90 degrees about x, so its own y no longer points up;
                // the world-space turn must still be about the world's up.
                world.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
                MagicRotation worldTurn = world.AddComponent<MagicRotation>();
                worldTurn.rotateSpace = MagicRotation.spaceEnum.World;
                worldTurn.rotateVector = new Vector3(0f, 90f, 0f);

                GameObject target = Make("Target", new Vector3(0f, 0f, 10f));
                GameObject a = Make("A", new Vector3(-5f, 0f, 0f));
                GameObject b = Make("B", new Vector3(5f, 0f, 0f));
                MoveTest lines = a.AddComponent<MoveTest>();
                lines.target = target.transform;
                lines.obj1 = a.transform;
                lines.obj2 = b.transform;

                GameObject locked = Make("Locked", new Vector3(1f, 2f, 3f));
                locked.AddComponent<LockTransform>();

                GameObject wheel = Make("Wheel", Vector3.zero);
                Rigidbody body = wheel.AddComponent<Rigidbody>();
                MeshRenderer blur = Make("Blur", Vector3.zero).AddComponent<MeshRenderer>();
                // The controller writes _MotionAmount into this renderer's material.
                blur.sharedMaterial = new Material { name = "MotionVectors" };
                ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
                controller.acceleration = 50f;
                controller.motionVectorRenderer = blur;

                // Half a second at 90 degrees a second gives 45 degrees.
                string log = RunSecondsLogged(0.5f);

                // Neither component may log an error that carries its name, and MoveTest must
                // leave its target where it is.
                Assert.DoesNotContain("MoveTest", log);
                Assert.DoesNotContain("LockTransform", log);
                Assert.Equal(new Vector3(0f, 0f, 10f), target.transform.position);
                // 90 degrees a second about its own up, and about the world's up.
                Assert.Equal(45f, local.transform.rotation.eulerAngles.y, 1);
                // The world turn is applied before the existing tilt, so the expected rotation is
                // yaw 45 times tilt 90.
                Assert.Equal(0f, Quaternion.Angle(Quaternion.Euler(0f, 45f, 0f) * Quaternion.Euler(90f, 0f, 0f), world.transform.rotation), 1);
                // The wheel's spin cap is raised, and its spin shown as a share of it, clamped.
                Assert.Equal(100f, body.maxAngularVelocity);
                // At a spin of 10 the share of the cap is 10 / 100 = 0.1.
                body.angularVelocity = new Vector3(-10f, 0f, 0f);
                RunSeconds(1f / 30f);
                Assert.Equal(0.1f, blur.material.GetFloat("_MotionAmount"), 3);
                // A spin of 50 would give 0.5, but the value is clamped to 0.25.
                body.angularVelocity = new Vector3(-50f, 0f, 0f);
                RunSeconds(1f / 30f);
                Assert.Equal(0.25f, blur.material.GetFloat("_MotionAmount"), 3);
            }
            finally
            {
                DestroyAll();
            }
        }

        [Fact]
        public void EffectsDestroyThemselvesWhenDone()
        {
            try
            {
                GameObject timed = Make("Timed", Vector3.zero);
                // With a 1 s timer, the object is still there at 0.9 s and gone by 1.1 s.
                timed.AddComponent<destroyMe>().deathtimer = 1f;
                GameObject sparks = Make("Sparks", Vector3.zero);
                ParticleSystem ps = Make("Ps", Vector3.zero, sparks.transform).AddComponent<ParticleSystem>();
                ps.Play();
                // A particle system still playing under it keeps the object alive.
                sparks.AddComponent<ParticleAutoDestruction>();

                RunSeconds(0.9f);
                Assert.True(timed != null);
                Assert.True(sparks != null);

                RunSeconds(0.2f);
                Assert.True(timed == null);
                Assert.True(sparks != null);

                // Once the system is stopped, the object is destroyed within one frame.
                ps.Stop();
                RunSeconds(1f / 30f);
                Assert.True(sparks == null);
            }
            finally
            {
                DestroyAll();
            }
        }

        [Fact]
        public void MeshComponentsBuildTheirMeshesAndCountThem()
        {
            try
            {
                GameObject sector = Make("Sector", Vector3.zero);
                sector.AddComponent<MeshTest>();
                GameObject rect = Make("Rect", Vector3.zero);
                rect.AddComponent<RectMeshTest>();
                GameObject sliced = Make("Sliced", Vector3.zero);
                // Kept inactive until its sprite is set, so that the component's start-up on
                // activation already sees a sprite.
                sliced.SetActive(false);
                SlicedRectMeshTest slicedTest = sliced.AddComponent<SlicedRectMeshTest>();
                slicedTest.sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0f, 0f, 64f, 64f), new Vector2(0.5f, 0.5f));
                sliced.SetActive(true);
                GameObject counter = Make("Counter", Vector3.zero);
                CalculateVertsAndTris count = counter.AddComponent<CalculateVertsAndTris>();
                GameObject from = Make("From", Vector3.zero);
                NavMeshPathTest pathTest = from.AddComponent<NavMeshPathTest>();
                pathTest.target = Make("To", new Vector3(10f, 0f, 0f)).transform;

                RunSeconds(0.6f);

                // A full circle of radius 300 px in 50 segments: inner and outer point per edge, 3 units out.
                Mesh sectorMesh = sector.GetComponent<MeshFilter>().sharedMesh;
                // 51 edges times 2 points give 102 vertices, 50 segments times 2 triangles times 3
                // give 300 indices, and 300 px at 100 px per unit gives a radius of 3.
                Assert.Equal(102, sectorMesh.vertexCount);
                Assert.Equal(300, sectorMesh.triangles.Length);
                Assert.Equal(3f, sectorMesh.vertices[1].magnitude, 3);
                // 200 x 100 px round the centre: 2 x 1 units.
                Mesh rectMesh = rect.GetComponent<MeshFilter>().sharedMesh;
                // The corners lie on the ground plane (y = 0) at ±1 by ±0.5, forming two triangles
                // that share the 0–2 diagonal.
                Assert.Equal(new[] { new Vector3(-1f, 0f, -0.5f), new Vector3(-1f, 0f, 0.5f), new Vector3(1f, 0f, 0.5f), new Vector3(1f, 0f, -0.5f) }, rectMesh.vertices);
                Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, rectMesh.triangles);
                // A 4 × 4 grid of vertices covers the nine slices.
                Assert.Equal(16, sliced.GetComponent<MeshFilter>().sharedMesh.vertexCount);
                // Every half second the counter takes each mesh object's vertex count by name.
                Dictionary<string, int> counted = (Dictionary<string, int>)Field(count, "m_dtris");
                Assert.Equal(4, counted["Rect"]);
                Assert.Equal(102, counted["Sector"]);

                // 0.6 + 0.5 = 1.1 s in total, which is past the first path calculation.
                RunSeconds(0.5f);
                // About once a second the path to the target is worked out.
                NavMeshPath path = (NavMeshPath)Field(pathTest, "path");
                // An unobstructed path has only its start and its target as corners.
                Assert.Equal(new[] { Vector3.zero, new Vector3(10f, 0f, 0f) }, path.corners);
            }
            finally
            {
                DestroyAll();
            }
        }

        [Fact]
        public void PulseShakeChestAndStarsAnimate()
        {
            try
            {
                GameObject glow = Make("Glow", Vector3.zero);
                // Kept inactive while it is set up, so EmissionPulse starts with _color already
                // assigned.
                glow.SetActive(false);
                MeshRenderer glowRenderer = Make("Body", Vector3.zero, glow.transform).AddComponent<MeshRenderer>();
                glowRenderer.sharedMaterial = new Material { name = "Glow" };
                EmissionPulse pulse = glow.AddComponent<EmissionPulse>();
                pulse._color = new Color(1f, 0.5f, 0f, 1f);
                glow.SetActive(true);

                GameObject fire = Make("Fire", new Vector3(3f, 4f, 0f));
                fire.SetActive(false);
                Image fireImage = fire.AddComponent<Image>();
                fireImage.material = new Material { name = "uimat" };
                fire.AddComponent<Firetest>();
                fire.SetActive(true);

                GameObject chest = Make("Chest", Vector3.zero);
                ParticleSystem chestSparks = Make("Sparks", Vector3.zero, chest.transform).AddComponent<ParticleSystem>();
                ChestController chestCtrl = chest.AddComponent<ChestController>();
                // _particleSystem is private, so the child's system is set on it by reflection.
                chestCtrl.GetType().GetField("_particleSystem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(chestCtrl, chestSparks);

                GameObject starRoot = Make("Stars", new Vector3(20f, 0f, 0f));
                GameObject starImage = Make("Star", new Vector3(25f, 0f, 0f), starRoot.transform);
                StarAni star = starRoot.AddComponent<StarAni>();
                star.img = starImage.AddComponent<Image>();
                CanvasGroup starGroup = starImage.AddComponent<CanvasGroup>();
                star.PlayAni(2);
                // PlayAni hides the star at once, before any frame runs.
                Assert.Equal(0f, starGroup.alpha);

                RunSeconds(0.5f);
                // Halfway up from brightness 1 to 2 in 1 s.
                Color emission = glowRenderer.material.GetColor("_EmissionColor");
                // Brightness 1.5 times the colour (1, 0.5, 0) gives r near 1.5 and g near 0.75.
                Assert.InRange(emission.r, 1.4f, 1.6f);
                Assert.InRange(emission.g, 0.7f, 0.8f);
                // The star waits 0.3 s, then shrinks from 15 times and fades in over 0.4 s.
                Assert.True(starImage.transform.localScale.x > 1f && starImage.transform.localScale.x < 15f, "scale " + starImage.transform.localScale);
                Assert.InRange(starGroup.alpha, 0.1f, 0.9f);

                // At 1.4 s the pulse has passed its peak of 2, so r is about 1.6.
                RunSeconds(0.9f);
                emission = glowRenderer.material.GetColor("_EmissionColor");
                // On its way down again.
                Assert.InRange(emission.r, 1.4f, 1.8f);
                // The star's 0.3 s wait and 0.4 s fade ended long before 1.4 s, so it rests at
                // full size and opacity.
                Assert.Equal(Vector3.one, starImage.transform.localScale);
                Assert.Equal(Vector3.zero, starImage.transform.localPosition);
                Assert.Equal(1f, starGroup.alpha);
                star.SetNormal();
                // SetNormal colours the star blue.
                Assert.Equal(Color.blue, star.img.color);

                glow.SetActive(false);
                Color stopped = glowRenderer.material.GetColor("_EmissionColor");
                RunSeconds(0.3f);
                // Once the glow is inactive, its emission colour stays where it stopped.
                Assert.Equal(stopped, glowRenderer.material.GetColor("_EmissionColor"));

                // This brings the total to 2.4 s, which is past the fire's 2 s shake.
                RunSeconds(0.7f);
                // After its 2 s shake the fire is back where it was, its "uimat" red and faded out.
                Assert.Equal(new Vector3(3f, 4f, 0f), fire.transform.localPosition);
                Assert.Equal(1f, fireImage.material.color.r);
                Assert.Equal(0f, fireImage.material.color.a, 3);

                // Locked: it only shakes. Unlocked: it opens with its sparks, and closes.
                chestCtrl.Open();
                Assert.False(chestCtrl.isOpened);
                Assert.False(chestSparks.isPlaying);
                chestCtrl.isLocked = false;
                chestCtrl.Open();
                Assert.True(chestCtrl.isOpened);
                Assert.True(chestSparks.isPlaying);
                chestCtrl.Close();
                Assert.False(chestCtrl.isOpened);
                Assert.False(chestSparks.isPlaying);
            }
            finally
            {
                DestroyAll();
            }
        }

        [Fact]
        public void FacebookMenusShowWhatTheSdkAnswers()
        {
            // The example menus are looked up by name in the game's assembly, found through
            // ConfigFactory.
            Assembly game = typeof(ConfigFactory).Assembly;
            GameObject go = Make("FacebookMenus", Vector3.zero);
            try
            {
                Component pay = go.AddComponent(game.GetType("Facebook.Unity.Example.Pay"));
                Component token = go.AddComponent(game.GetType("Facebook.Unity.Example.AccessTokenMenu"));
                Component links = go.AddComponent(game.GetType("Facebook.Unity.Example.AppLinks"));
                // Status and LastResponse are non-public properties on the menus' shared base
                // type, so one PropertyInfo reads them for every menu.
                PropertyInfo status = pay.GetType().BaseType.GetProperty("Status", BindingFlags.NonPublic | BindingFlags.Instance);
                PropertyInfo response = pay.GetType().BaseType.GetProperty("LastResponse", BindingFlags.NonPublic | BindingFlags.Instance);

                // Frames with no press ask nothing.
                RunSeconds(2f / 30f);
                foreach (Component menu in new[] { pay, token, links })
                {
                    Assert.Null(status.GetValue(menu));
                }

                // No one is logged in: no token to refresh. Not opened from a link: an empty one.
                GUILayout.Press("Refresh Access Token");
                GUILayout.Press("Get App Link");
                RunSeconds(1f / 30f);
                Assert.Equal("Error - Check log for details", status.GetValue(token));
                Assert.Equal("Success - Check log for details", status.GetValue(links));

                // "Call Pay" for the product typed: unpaid, unless the test itself makes the payment go through.
                GUILayout.Type("gems");
                GUILayout.Press("Call Pay");
                RunSeconds(1f / 30f);
                Assert.Equal("gems", pay.GetType().GetField("payProduct", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pay));
                Assert.Equal("Error - Check log for details", status.GetValue(pay));
                Assert.Contains("Payment not available", (string)response.GetValue(pay));
                // The paid flag is static, so finally clears it again.
                Facebook.Unity.FB.Canvas.TestPaid = true;
                GUILayout.Press("Call Pay");
                RunSeconds(1f / 30f);
                Assert.Equal("Success - Check log for details", status.GetValue(pay));
                Assert.Contains("completed", (string)response.GetValue(pay));
            }
            finally
            {
                Facebook.Unity.FB.Canvas.TestPaid = false;
                DestroyAll();
            }
        }
    }
}
