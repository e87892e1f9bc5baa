/*
 * Exercises single components. These are Way_Points path following, the health bar drain, the
 * GameTimer bar and the Timer, Utils screen scaling, the joystick's finger tracking, collision
 * reactions and several small behaviours. Tests build a scene or bare GameObjects, drive time with
 * Host.Step and Host.Run, and read positions, scales, animation state, drawn GUI rectangles or
 * spawned clones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Waypoints, the health bar, timers, screen scaling, small components.</summary>
public class PartsTests : GameTest {
	[Fact]
	public void AnimalWalksItsPathWrapsAndTakesNewPaths() {
		PlayerPrefs.SetInt("Level", 1);
		Scenes.Build("GamePlay");
		Way_Points gorilla = O("Gorilla").GetComponent<Way_Points>();
		// Assigning GorillaNode2 as the target shows up as currentNodeIndex 2 after one step.
		gorilla.objectToMoveTowards = O("GorillaNode2").transform;
		Host.Step();
		Assert.Equal(2, gorilla.currentNodeIndex);
		Way_Points lion = O("LION").GetComponent<Way_Points>();
		// After 2.2 s the animals are running and the lion heads to node 1. Placing it on each
		// node moves the index on, and reaching node 2 wraps it back to node 0.
		Host.Run(2.2f);
		Assert.True(Playing("LION", "run") && Playing("Fox", "run_fast") && Playing("Wolf", "Run"));
		Assert.Equal(1, lion.currentNodeIndex);
		Assert.Equal(O("LIONNode1").transform, lion.objectToMoveTowards);
		O("LION").transform.position = O("LIONNode1").transform.position;
		Host.Step();
		Assert.Equal(2, lion.currentNodeIndex);
		Assert.Equal(O("LIONNode2").transform, lion.objectToMoveTowards);
		O("LION").transform.position = O("LIONNode2").transform.position;
		Host.Step();
		Assert.Equal(0, lion.currentNodeIndex);
		Assert.Equal(O("LIONNode0").transform, lion.objectToMoveTowards);

		// setNewPath retargets to FoxNode0 at once, yet the lion holds still for a step. It moves
		// again only after setCustomStartNode sets index 2.
		lion.setNewPath(O("FoxPath").GetComponent<PathWay>());
		Assert.Equal(O("FoxNode0").transform, lion.objectToMoveTowards);
		Vector3 held = O("LION").transform.position;
		Host.Step();
		Assert.Equal(held, O("LION").transform.position);
		lion.setCustomStartNode(O("FoxNode2"));
		Assert.Equal(2, lion.currentNodeIndex);
		Host.Step();
		Assert.NotEqual(held, O("LION").transform.position);
	}

	[Fact]
	public void HealthDrainsAsksForAKillThenEndsTheGame() {
		// A 10 s run leaves the bar's x scale at 0.9. By 20.5 s the blinking prompt asks for a
		// LION kill. AssertGameOverAfter is handed the 79.5 s that bring the total to 100 s.
		Open("GamePlay");
		Host.Run(10);
		Assert.Equal(0.9f, O("HealthBar").transform.localScale.x, 2);
		Assert.False(O("Blinking_Button").activeSelf);
		Host.Run(10.5f);
		Assert.True(O("Blinking_Button").activeSelf);
		Assert.Equal("LION", HealthBar.Health_Increasing_Animals_name);
		Assert.Contains("Kill LION", O("Blink").GetComponent<TextMesh>().text);
		AssertGameOverAfter(79.5f);
	}

	[Fact]
	public void TimeBarDrawsItsTexturesAndShrinksOnceStarted() {
		Play();
		// Three textures are drawn in this order; the second is the bar itself, at x 525 and 400
		// wide.
		Assert.Equal(new[] { "timebar_back", "timebar", "timebar_clock" }, GUI.drawn.Select(d => d.Value.name));
		Assert.Equal(525, GUI.drawn[1].Key.x);
		Assert.Equal(400, GUI.drawn[1].Key.width, 3);
		GameTimer timer = O("TimeBar").GetComponent<GameTimer>();
		// Setting a 10 s duration alone leaves the width at 400. After StartTime, 5 s halves it to
		// 200. After Increment(10), another 5 s still reads 200.
		timer.SetTimeDuration(10);
		Host.Run(1);
		Assert.Equal(400, GUI.drawn[1].Key.width, 3);
		timer.StartTime();
		Host.Run(5);
		Assert.Equal(200, GUI.drawn[1].Key.width, 0);
		timer.Increment(10);
		Host.Run(5);
		Assert.Equal(200, GUI.drawn[1].Key.width, 0);
	}

	[Fact]
	public void TimerCountsWithoutItsPausesAndToggles() {
		Timer timer = new GameObject("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(2);
		timer.StartTimer();
		Host.Run(1.5f);
		// With a 2 s duration, Toggle is false at 1.5 s and true at 2.1 s. It is false again on
		// the very next call.
		Assert.False(timer.Toggle());
		Host.Run(0.6f);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		// Elapsed time skips paused spans. It reads 2 after a 3 s pause, and 4 after two running
		// seconds around a paused one. After Increment(10), one more second reads 1.
		timer.pause();
		Host.Run(3);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.resume();
		Host.Run(1);
		timer.pause();
		Host.Run(1);
		timer.resume();
		Host.Run(1);
		Assert.Equal(4, timer.GetElapsedTime());
		Assert.True(timer.Toggle());
		timer.Increment(10);
		Host.Run(1);
		Assert.Equal(1, timer.GetElapsedTime());
	}

	[Fact]
	public void UtilsScaleFrom960By640AndReadTheBackKey() {
		// A 1920×960 screen against the 960×640 base scales x by 2 and y by 1.5: 480→960, 320→480.
		Host.SetScreen(1920, 960);
		Assert.Equal(960, Utils.getX(480), 3);
		Assert.Equal(480, Utils.getY(320), 3);
		Assert.Equal(Utils.getX(100), Utils.percX(100));
		Assert.Equal(Utils.getY(100), Utils.percY(100));
		// getVector3 and getMultiObjPosX scale x by the ratio of those factors, 2/1.5 = 4/3, so
		// 3→4. getMultiObjectY applies the inverse, so a y of 1 gives 0.75.
		Assert.Equal(4, Utils.getVector3(new Vector3(3, 5, 0)).x, 3);
		Assert.Equal(4, Utils.getMultiObjPosX(3), 3);
		Transform t = new GameObject("Sign").transform;
		t.localPosition = new Vector3(3, 1, 0);
		Assert.Equal(0.75f, Utils.getMultiObjectY(t), 3);
		// makeMultiresObject moves x from 3 to 4 and sets the x scale to 4/3. getMultiObjectX then
		// returns that scale times 4/3 again.
		Utils.makeMultiresObject(t);
		Assert.Equal(new Vector3(4, 1, 0), t.localPosition);
		Assert.Equal(4f / 3, t.localScale.x, 3);
		Assert.Equal(t.localScale.x * 4f / 3, Utils.getMultiObjectX(t), 3);
		// The back key reads false until Escape is pressed and a step runs; the Host reports no
		// internet connection.
		Assert.False(new Utils().isBackKeyPressed());
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(new Utils().isBackKeyPressed());
		Assert.False(Utils.isInternetConnected());
	}

	[Fact]
	public void JoystickFollowsOnlyTheFingerThatBeganOnItOnAndroid() {
		Host.SetPlatform(RuntimePlatform.Android);
		Play();
		GameObject knob = O("Joystick");
		Vector3 rest = knob.transform.position, at = Player.ScreenPoint(knob);
		// Finger 1 begins 200 px off the knob, so its move is ignored.
		Touch(1, at.x + 200, at.y, TouchPhase.Began);
		Touch(1, at.x, at.y + 64, TouchPhase.Moved);
		Assert.Equal(rest, knob.transform.position);
		// Finger 2 begins on the knob. Its 64 px move lifts the knob 1 world unit and starts the
		// run animation. Its end returns the knob to rest.
		Touch(2, at.x, at.y, TouchPhase.Began);
		Touch(2, at.x, at.y + 64, TouchPhase.Moved);
		Assert.Equal(1, knob.transform.position.y - rest.y, 3);
		Assert.True(Playing("archer_LOD1", "run"));
		Touch(2, at.x, at.y + 64, TouchPhase.Ended);
		Assert.Equal(rest, knob.transform.position);
	}

	/// <summary>
	/// Sets exactly one touch and advances a frame.
	/// </summary>
	static void Touch(int finger, float x, float y, TouchPhase phase) {
		Host.SetTouches(new Touch(finger, new Vector2(x, y), phase));
		Host.Step();
	}

	[Fact]
	public void CollisionComponentsExplodeAndDie() {
		GameObject cube = new GameObject("Cube"), ball = new GameObject("Ball"), goat = new GameObject("Goat");
		cube.AddComponent<BoxCollider>();
		ball.AddComponent<BoxCollider>();
		ball.transform.position = new Vector3(0, 2, 0);
		GameObject explosion = new GameObject("Explosion");
		Host.MarkPrefab(explosion);
		cube.AddComponent<cubeCollisionFun>().explosionPrefab = explosion.transform;
		// The cube at y 0 is hit by the ball at y 2. The explosion clone appears at (0,1,0) with
		// its up axis flipped to point down.
		Host.Hit(cube, ball);
		Transform boom = O("Explosion(Clone)").transform;
		Assert.Equal(new Vector3(0, 1, 0), boom.position);
		Assert.Equal(-1, (boom.rotation * Vector3.up).y, 4);

		ball.AddComponent<Animation>();
		ball.AddComponent<StaticGoatCollision>().dieAnimation = new AnimationClip { name = "die" };
		// StaticGoatCollision ignores the cube. A hit from an object tagged Goat plays die and
		// leaves it as the current clip.
		Host.Hit(ball, cube);
		Assert.False(ball.animation.isPlaying);
		goat.tag = "Goat";
		goat.AddComponent<BoxCollider>();
		Host.Hit(ball, goat);
		Assert.True(ball.animation.IsPlaying("die"));
		Assert.Equal("die", ball.animation.clip.name);
	}

	[Fact]
	public void SmallBehaviours() {
		GameObject g = new GameObject("Props"), bar = new GameObject("Bar"), arrow = new GameObject("Arrow");
		g.AddComponent<Animation>();
		g.AddComponent<GorrilaAnimationSwitcher>().RandomAnimationNames = new[] { new AnimationClip { name = "Beat" }, new AnimationClip { name = "Roar" } };
		g.AddComponent<MeshRenderer>();
		g.AddComponent<setsortingorder>().sortingOrder = 5;
		MyScript clamp = g.AddComponent<MyScript>();
		clamp.MyValue = 50;
		bar.AddComponent<MeshRenderer>();
		g.AddComponent<HealthBarManager>().HealthBar = bar;
		Host.MarkPrefab(arrow);
		g.AddComponent<spawner>().Arrow = arrow;
		// One step applies sorting order 5, pulls MyValue from 50 down to 10, and leaves the
		// health bar's x scale at 1. A later step lifts -3 to 1.
		Host.Step();
		g.GetComponent<GorrilaAnimationSwitcher>().onAnimationCompleteEvent();
		Assert.True(g.animation.IsPlaying("Beat") || g.animation.IsPlaying("Roar"));
		Assert.Equal(5, g.GetComponent<MeshRenderer>().sortingOrder);
		Assert.Equal(10, clamp.MyValue);
		clamp.MyValue = -3;
		Host.Step();
		Assert.Equal(1, clamp.MyValue);
		Assert.Equal(1, bar.transform.localScale.x);
		// Pressing A spawns an arrow clone, which is destroyed within 0.5 s.
		Host.PressKey(KeyCode.A);
		Host.Step();
		GameObject shot = O("Arrow(Clone)");
		Host.Run(0.5f);
		Assert.False(shot);
	}
}
