/*
 * Plays the maps and the tutorial through Game's text commands and checks live objects, prefs,
 * save files, printed lines and the last drawn GUI. Each test begins on the menu of a fresh save;
 * Play writes coreId, loads a scene, waits a second and taps the control tip away so time runs.
 * Spawn, Shoot, Land and Die build on each other: Spawn renames the newest enemy to target so the
 * hit commands the others issue can name it, and Die ends the level through one contact with it.
 * Many asserted values follow from the run times chosen, so changing a wait can change the
 * expected number.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10–23: the maps (scenes 2–31) and the tutorial (scene 1).</summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// Looked up by name on every read, so after a load command these reach the new scene's player
	/// and end menu rather than the old ones.
	/// </summary>
	PlayerControl Player { get { return Get<PlayerControl>("Zombie"); } }
	PlayerHealth Health { get { return Get<PlayerHealth>("Zombie"); } }
	LayBombs Bombs { get { return Get<LayBombs>("Zombie"); } }
	EndLevelMenu End { get { return Get<EndLevelMenu>("EndLevel"); } }

	/// <summary>Opens a map and closes its control tip.</summary>
	void Play(int scene, int coreId = 0)
	{
		// Written before the load so the scene can read it as it starts; scene 7 with coreId 1
		// gets a 150 s limit in the first test.
		PlayerPrefs.SetInt("coreId", coreId);
		// The 1 s run lets the fade finish and the control tip appear; the tip holds timeScale at
		// 0 until it is tapped away.
		Do("load " + scene, "run 1", "tap tutorial");
	}

	GameObject Spawn(int index)
	{
		// The new enemy is only reachable after 1.1 s of frames, and the last live Enemy-tagged
		// object is renamed target so hit commands and Land can name it.
		Get<Spawner>("spawner").SpawnSingle(index);
		Do("run 1.1");
		GameObject enemy = Host.Live().Last(g => g.tag == "Enemy");
		enemy.name = "target";
		return enemy;
	}

	/// <summary>Two rockets in flight, then both land on the named enemy.</summary>
	void Shoot(string enemy)
	{
		// A worker keeps 1 HP after one rocket, as the rocket test shows, so both rockets are
		// landed on the enemy.
		Do("hold btnFireRight 1.3", "hit rocket(Clone) " + enemy, "hit rocket(Clone) " + enemy);
	}

	/// <summary>The oldest rocket in flight meets the named object; it is returned, destroyed or not.</summary>
	GameObject Land(string name)
	{
		// Taken before the hit so it can be tested afterwards: a destroyed GameObject converts to
		// false, which is how the tests tell an explosion from a rocket that passed through.
		GameObject rocket = GameObject.Find("rocket(Clone)");
		Do("hit rocket(Clone) " + name);
		return rocket;
	}

	/// <summary>The bodies line that `screen` prints now.</summary>
	string Bodies()
	{
		// Printed keeps every earlier screen output too, so only the last bodies line reflects the
		// present frame.
		Do("screen");
		return Printed.ToString().Split('\n').Last(l => l.StartsWith("bodies: "));
	}

	void Die()
	{
		// With health already at 0 one enemy contact kills; the 1.6 s run covers the delay before
		// the end menu opens, as the contact test shows.
		Health.health = 0f;
		Spawn(0);
		Do("run 1", "hit Zombie target", "run 1.6");
	}

	[Fact]
	public void LevelFadesInShowsTheControlTipOnceAndCountsDownTheMapsLimit()
	{
		PlayerPrefs.SetInt("coreId", 1);
		Do("load 7", "run 0.3");
		Assert.Contains("texture fade (", Gui);
		Do("run 1");
		Assert.True(Shown("tutorial") && Shown("tipButtons"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("02:29", Get<GUIText>("Timer").text);
		// The timer still reads 02:29 after another second because the tip holds time at 0; two
		// seconds after the tap it reads 02:27.
		Do("run 1");
		Assert.Equal("02:29", Get<GUIText>("Timer").text);
		Do("tap tutorial", "run 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("tutorial"));
		Assert.Equal("02:27", Get<GUIText>("Timer").text);

		// The second load of the same map does not show the tip again.
		Do("load 7", "run 1.5");
		Assert.False(Shown("tutorial"));
		Assert.Equal(150f, Player.timeLimit);
		Do("load 1", "run 0.1");
		Assert.Equal(59 * 60f, Player.timeLimit);
	}

	[Fact]
	public void ButtonsMoveJumpAndFireAndTheToggleSwitchesToTheSwipePads()
	{
		Play(2);
		Rigidbody2D body = Get<Rigidbody2D>("Zombie");
		Do("hold btnMoveLeft 0.3");
		// The bodies line gives position, velocity and facing: holding a move button sets x
		// velocity to 5 or -5 and turns the player that way.
		Assert.Matches(@"^bodies: Zombie \(0, 0, 0\) velocity \(-5, 0\) left", Bodies());
		Do("hold btnMoveRight 0.3");
		Assert.Matches(@"^bodies: Zombie \(0, 0, 0\) velocity \(5, 0\) right", Bodies());
		Do("tap btnJump");
		Assert.Matches(@"^bodies: Zombie \(0, 0, 0\) velocity \([-\d.]+, [1-9][\d.]*\) right", Bodies());
		Assert.True(Player.testJump);
		Do("tap btnFireLeft", "run 1");
		Assert.True(Count("rocket(Clone)") >= 2);
		Assert.True(GameObject.Find("rocket(Clone)").GetComponent<Rigidbody2D>().velocity.x < 0);
		Do("run 1.5");
		Assert.Equal(0f, CrossPlatformInput.GetAxis("Mouse X"));

		// The toggle switches ControlCurrent between 1, the buttons, and 2, the swipe pads with
		// their own tip.
		Do("tap toggleControls", "run 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlCurrent"));
		Assert.True(Shown("tipJoystick") && Shown("LeftJoystick") && !Shown("btnMoveLeft"));
		Do("tap tutorial", "swipe LeftJoystick -100 0");
		Assert.True(body.velocity.x < 0 && !Player.facingRight);
		int fired = Player.testFire;
		Do("swipe RightJoystick 100 0", "swipe RightJoystick 100 0", "swipe RightJoystick 100 0", "swipe RightJoystick 100 0", "swipe RightJoystick 100 0");
		Assert.True(Player.facingRight && Player.testFire > fired);
		Do("tap toggleControls", "run 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlCurrent"));
		Assert.True(Shown("btnMoveLeft") && !Shown("LeftJoystick"));
	}

	[Fact]
	public void RocketsComeEvery600msAimWithMouseYAndExplodeOnLiveEnemiesAndWalls()
	{
		Play(2);
		Do("axis Mouse Y 1", "hold btnFireRight 3", "run 2");
		Assert.InRange(Player.testFire, 7, 8);
		Do("axis Mouse Y -1", "hold btnFireRight 0.7");
		Rocket rocket = Host.Live().Last(g => g.name == "rocket(Clone)").GetComponent<Rocket>();
		// Mouse Y of -1 aims down at 45 degrees: velocity (20, -20), and atan2(-20, 20) is -45
		// degrees, which Unity's euler angles report as 315.
		Assert.Equal(new Vector2(20f, -20f), rocket.rigidbody2D.velocity);
		Assert.Equal(315f, rocket.transform.rotation.eulerAngles.z);

		GameObject worker = Spawn(0);
		Do("axis Mouse Y 0", "hold btnFireRight 2");
		// Rockets pass through the player but burst on walls and on live enemies; the first target
		// hit leaves the worker at 1 HP and makes the second explosion.
		Assert.True(Land("Zombie"));
		Assert.False(Land("wallRight"));
		Assert.False(Land("target"));
		Assert.Equal(1, worker.GetComponent<Enemy>().HP);
		Assert.Equal(2, Count("explosion(Clone)"));
		Assert.False(Land("target"));
		// The second target hit takes the worker to 0 HP and it is marked dead 0.7 s later; from
		// then on rockets pass through its body.
		Do("run 0.7");
		Assert.True(worker.GetComponent<Enemy>().dead);
		Assert.True(Land("target"));
	}

	[Fact]
	public void KillsScoreByHowSoonTheyCameAndTheBodySpinsAndGoes()
	{
		Play(2);
		GameObject worker = Spawn(0);
		Shoot("target");
		Do("run 0.1");
		// A worker killed just after spawning scores 10; the manager, shot after 25 s, adds only
		// 2, giving 12.
		Assert.Equal(10, Get<Score>("Score").score);
		Assert.True(GameObject.Find("+10").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(1, Player.achivs.currentPlayerStats[Achive.TYPE_KILL_WORKER]);
		Assert.Equal(1, Player.achivs.currentPlayerStats[Achive.TYPE_KILL_TOTAL]);
		// The body stops holding a fixed angle so it spins, and is destroyed within 1.5 s.
		Assert.False(worker.GetComponent<Rigidbody2D>().fixedAngle);
		Do("run 1.5");
		Assert.False(worker);

		GameObject manager = Spawn(1);
		Do("run 25");
		Shoot("target");
		Do("run 0.1");
		Assert.True(manager.GetComponent<Enemy>().dead);
		Assert.Equal(12, Get<Score>("Score").score);
	}

	[Fact]
	public void SpawnerKeepsSpawningAndEnemiesTurnAtWallsAndTowardTheLevelPlayer()
	{
		Play(2);
		Do("run 60");
		int spawned = Host.Live().Count(g => g.tag == "Enemy");
		Assert.True(spawned >= 2);
		// The private limits array counts enemies still to come; its sum starts at 18 and drops by
		// one for each enemy the spawner made.
		var limits = typeof(Spawner).GetField("limits", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.Equal(18 - spawned, ((int[])limits.GetValue(Get<Spawner>("spawner"))).Sum());

		GameObject worker = Spawn(0);
		// Put just inside the left wall, the worker turns: scale x becomes -1 and it walks right.
		worker.transform.position = new Vector3(-13.9f, 1f, 0f);
		Do("run 0.1");
		Assert.Equal(-1f, worker.transform.localScale.x);
		Assert.True(worker.GetComponent<Rigidbody2D>().velocity.x > 0);

		GameObject viking = Spawn(5);
		// Index 5 has 4 HP; placed left of the player at the origin it turns toward the player,
		// also scale x -1.
		Assert.Equal(4, viking.GetComponent<Enemy>().HP);
		viking.transform.position = new Vector3(-5f, 0f, 0f);
		Do("run 0.1");
		Assert.Equal(-1f, viking.transform.localScale.x);
	}

	[Fact]
	public void SecretaryScreamsAndSecurityShootsAtAPlayerNearby()
	{
		Play(2);
		GameObject secretary = Spawn(3);
		// Three units from the player the secretary takes health from 100 to 60 over 6 s.
		secretary.transform.position = new Vector3(3f, 0f, 0f);
		Do("run 6");
		Assert.Equal(60f, Health.health);
		Destroy(secretary);

		GameObject security = Spawn(4);
		security.transform.position = new Vector3(1.5f, 0f, 0f);
		// At 1.5 units security shoots the player to 0 within 2.5 s; the second round checks that
		// a guard set to 0 HP stops shooting and dies.
		Do("run 2.5");
		Assert.Equal(0f, Health.health);

		Health.health = 100f;
		Destroy(security);
		security = Spawn(4);
		security.transform.position = new Vector3(1.5f, 0f, 0f);
		Do("run 1");
		security.GetComponent<Enemy>().HP = 0;
		Do("run 1.4");
		Assert.True(security.GetComponent<Enemy>().dead);
		Assert.Equal(100f, Health.health);
	}

	static void Destroy(GameObject g)
	{
		// Destroy takes effect at the end of a frame, so one frame is stepped before the next
		// Spawn, which picks the last live enemy.
		Object.Destroy(g);
		Host.Step(Game.Frame);
	}

	[Fact]
	public void EnemyContactHurtsWithKnockBackAtMostEvery2sAndKillsAtZero()
	{
		Play(2);
		Spawn(0);
		Do("run 1", "hit Zombie target");
		// One contact takes 20 health and knocks the player back to the left; the bar's x scale
		// 0.4 and red 0.6 follow from 80 health.
		Assert.Equal(80f, Health.health);
		Assert.True(Get<Rigidbody2D>("Zombie").velocity.x < 0);
		Assert.Equal(0.4f, GameObject.Find("HealthBar").transform.localScale.x, 3);
		Assert.Equal(0.6f, GameObject.Find("HealthBar").GetComponent<SpriteRenderer>().material.color.r, 3);
		// A second contact at once does nothing, because contact hurts at most every 2 s.
		Do("hit Zombie target");
		Assert.Equal(80f, Health.health);

		Do("run 2", "hit Zombie target 8", "run 7.6");
		Assert.Equal(0f, Health.health);
		// At 0 health the player control is switched off, and the end menu opens 1.6 s later with
		// time stopped.
		Assert.False(Player.enabled);
		Do("run 1.6");
		Assert.True(End.triggerMenu);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PickupsAreThrownOutAddTheirBonusWhenTouchedAndGoAfter30s()
	{
		Play(2);
		string[] names = { "bombPickup(Clone)", "healthPickup(Clone)", "speedPickup(Clone)" };
		GameObject pickup = null;
		// Steps frame by frame, up to 25*60 steps, until any of the three pickups exists.
		for (int i = 0; i < 25 * 60 && pickup == null; i++)
		{
			Host.Step(Game.Frame);
			pickup = names.Select(GameObject.Find).FirstOrDefault(g => g != null);
		}
		Assert.NotNull(pickup);
		Assert.NotEqual(Vector2.zero, pickup.GetComponent<Rigidbody2D>().velocity);
		int[] before = { Bombs.bombCount, Bombs.medicCount, Bombs.speedCount };
		// A touch adds one to the matching counter, hides the pickup at once and destroys it
		// within 3.1 s.
		Do("hit Zombie " + pickup.name);
		int kind = System.Array.IndexOf(names, pickup.name);
		Assert.Equal(before[kind] + 1, new[] { Bombs.bombCount, Bombs.medicCount, Bombs.speedCount }[kind]);
		Assert.False(pickup.GetComponent<Renderer>().enabled);
		Do("run 3.1");
		Assert.False(pickup);

		GameObject next = null;
		for (int i = 0; i < 40 * 60 && next == null; i++)
		{
			Host.Step(Game.Frame);
			next = names.Select(GameObject.Find).FirstOrDefault(g => g != null);
		}
		// An untouched pickup is still there at 29.9 s and gone by 30.1 s.
		Do("run 29.9");
		Assert.True(next);
		Do("run 0.2");
		Assert.False(next);
	}

	[Fact]
	public void PowerUpsLayABombHealUpTo200AndBoostTheFireRateForAWhile()
	{
		Play(2);
		Do("key B");
		// Key B lays a bomb, leaving 202; the bomb button lays more while held, and counterBomb
		// shows the count.
		Assert.Equal(202, Bombs.bombCount);
		Assert.Equal(1, Count("bomb(Clone)"));
		Do("hold btnBomb 0.05");
		Assert.True(Bombs.bombCount < 202);
		Assert.Equal("" + Bombs.bombCount, Get<GUIText>("counterBomb").text);

		Health.health = 120f;
		Do("key M");
		// Each medic adds 50 health up to 200: 120 becomes 170, then 220 is capped at 200.
		Assert.Equal(170f, Health.health);
		Do("key M");
		Assert.Equal(200f, Health.health);

		Do("key S", "run 0.1");
		// Speed sets timeScale to 0.55, during which holding fire gives 10 or 11 shots, and it is
		// back to 1 within the next 5 s.
		Assert.Equal(0.55f, Time.timeScale);
		Do("hold btnFireRight 1", "run 3");
		Assert.InRange(Player.testFire, 10, 11);
		Do("run 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3, Player.achivs.currentPlayerStats[Achive.TYPE_BONUS_MEDIC] + Player.achivs.currentPlayerStats[Achive.TYPE_BONUS_SPEED]);

		Bombs.speedCount = 0;
		Do("run 0.1", "key S");
		// With no speed bonus left its button, back and counter are hidden and key S leaves time
		// at 1.
		Assert.False(Shown("btnSpeed") || Shown("greenBack3") || Get<GUIText>("counterSpeed").enabled);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimeUpEndsTheLevelAsAVictoryAndSavesTheResult()
	{
		Play(2);
		Get<Score>("Score").score = 60;
		for (int i = 0; i < 5; i++) Do("key S");
		Do("run 125");
		Assert.True(End.triggerMenu && End.menuVictory);
		Assert.Contains("label \"Victory\"", Gui);
		Assert.Equal("00:00", Get<GUIText>("Timer").text);

		Assert.Equal(60, PlayerPrefs.GetInt("lv1"));
		Assert.True(Player.canGoToNextLevel);
		Assert.Equal("0:1:60:120", File.ReadAllLines(Path.Combine(Save, "levels21.txt"))[0]);
		Assert.Equal("1", File.ReadAllLines(Path.Combine(Save, "achivs20.txt"))[3]);
		Assert.Equal(60, new Levels().list[1].maxKilled);
	}

	[Fact]
	public void EndMenuSharesReportsAndGoesToTheNextLevel()
	{
		// With the Play Games platform active and signed in, the end menu reports the score to the
		// city leaderboard.
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate(ok => { });
		Play(2);
		Get<Score>("Score").score = 55;
		Die();
		Assert.Contains("label \"Your score: 55\"", Gui);
		Assert.Contains("play games: score 55 reported to LEADERBOARD_ID_CITY", Printed.ToString());
		// Buttons 0 to 2 share the score on Facebook, Twitter and VK; the tweet text is
		// URL-escaped, so each space becomes %20.
		Do("click 0", "click 1", "click 2");
		Assert.Contains("facebook post: I am cool! | I knocked out 55 enemies in ", Printed.ToString());
		Assert.Contains("open url: http://twitter.com/intent/tweet?text=I%20knocked%20out%2055", Printed.ToString());
		Assert.Contains("open url: http://vk.com/share.php?url=", Printed.ToString());
		Do("click Rate the game");
		Assert.Equal(5, PlayerPrefs.GetInt("liked"));
		Do("click Next level", "run 1");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void EndMenuSaysTheScoreStillNeededRepeatsAndOffersSignIn()
	{
		PlayerPrefs.SetInt("liked", 5);
		Play(2);
		Die();
		// A score of 0 against a 50 point goal leaves 50 to score, and Next level is not offered.
		Assert.Contains("Score 50 points to open the next level", Gui);
		Assert.DoesNotContain("\"Next level\"", Gui);
		Assert.Contains("Sign in to compare your score with others", Gui);
		// Repeat reloads scene 2, whose timer starts at 2 minutes and reads 01:59 after a second.
		Do("click Sign in", "click Repeat", "run 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("01:59", Get<GUIText>("Timer").text);
	}

	[Fact]
	public void EndMenuOfTheLastSceneWrapsToTheFirstMapAndCloseGoesToTheMaps()
	{
		Play(31, 5);
		Get<Score>("Score").score = 500;
		Die();
		Do("click Next level", "run 1");
		Assert.Equal(2, Application.loadedLevel);

		Play(3);
		Die();
		// Escape on the end menu goes to scene 0, which then opens on the maps list rather than
		// the main buttons.
		Do("key Escape", "run 1");
		Assert.Equal(0, Application.loadedLevel);
		Do("run 0.1");
		Assert.Contains("label \"Select map\"", Gui);
		Assert.Contains("label \"Best score: 0\"", Gui);
	}

	[Fact]
	public void EscapePausesWithTheMusicOffAndResumes()
	{
		Play(2);
		Do("key Escape", "run 0.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Get<AudioSource>("music").isPlaying);
		Assert.Contains("The game is paused", Gui);
		Do("click Continue", "run 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<AudioSource>("music").isPlaying);
		Do("key Escape", "key Escape", "run 0.1");
		Assert.Equal(1f, Time.timeScale);
		Do("key Escape", "click Main menu", "run 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void WaterStopsTheCameraHidesTheHealthBarAndRemovesThePlayer()
	{
		Play(2);
		// Touching water turns off the camera follow and removes the health bar at once; the
		// player itself is destroyed about 4 s later.
		Do("hit water Zombie");
		Assert.False(Get<FollowPlayer>("mainCamera").enabled);
		Assert.Null(GameObject.Find("HealthBar"));
		Do("run 3.9");
		Assert.NotNull(GameObject.Find("Zombie"));
		Do("run 0.2");
		Assert.Null(GameObject.Find("Zombie"));
	}

	[Fact]
	public void TutorialWalksThroughItsSevenTipsBackToTheMenu()
	{
		Do("load 1", "run 1", "tap tutorial");
		Assert.Contains(Loc.text("tut1"), Gui);
		Do("click Continue", "run 0.1");
		Assert.Contains(Loc.text("tut2"), Gui);
		Do("click Continue", "run 0.1", "click Continue", "run 0.1");
		Assert.Equal(1f, Time.timeScale);
		// After three tips time runs again, and the tutorial starts with no bombs.
		Assert.Equal(0, Bombs.bombCount);
		Do("hold btnMoveRight 0.3", "hold btnFireRight 1.3", "run 0.1");
		Assert.Contains(Loc.text("tut4"), Gui);
		Do("click Continue", "run 3.2");
		Shoot("worker(Clone)");
		Do("run 1.2");
		Assert.Contains(Loc.text("tut5"), Gui);
		Do("click Continue", "run 3.2");
		Shoot("boss(Clone)");
		Do("run 1.2");
		Assert.Contains(Loc.text("tut6"), Gui);
		Do("click Continue");
		Assert.Equal(2, Bombs.medicCount);
		Do("key B", "key B", "key M", "key M", "key S", "key S", "run 2");
		Assert.Contains(Loc.text("tut7"), Gui);
		// Only the first achievement may be ready after the tutorial, and nothing is written to
		// achivs20.txt.
		Assert.DoesNotContain(Player.achivs.list.Skip(1), a => a.ready);
		Do("click Continue", "run 0.2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(File.Exists(Path.Combine(Save, "achivs20.txt")));
	}

	[Fact]
	public void SceneDressingFollowsTheCameraCopiesTheScoreAndSlidesTheMenuButtonsIn()
	{
		Do("run 0.05");
		// The menu buttons start hidden and slide in: btnEducation ends at x 300 fully opaque,
		// while btnPlayBt is still moving after that.
		Assert.False(Shown("btnEducation"));
		Do("run 2");
		Assert.Equal(300f, Get<GUITexture>("btnEducation").pixelInset.x);
		Assert.Equal(1f, Get<GUITexture>("btnEducation").color.a, 5);
		float y = Get<GUITexture>("btnPlayBt").pixelInset.y;
		Do("run 0.1");
		Assert.NotEqual(y, Get<GUITexture>("btnPlayBt").pixelInset.y);

		Play(2);
		Assert.True(Get<AudioSource>("ambience").isPlaying);
		Assert.Equal("UI", Get<Renderer>("GameOverText").sortingLayerName);
		Rect tip = Get<tutorialControl>("Mobile Dual Stick Control Rig").tut.guiTexture.pixelInset;
		Assert.Equal(new[] { 800f, 480f }, new[] { tip.width, tip.height });
		GameObject.Find("Zombie").transform.position = new Vector3(10f, 0f, 0f);
		Get<Score>("Score").score = 7;
		Do("run 5");
		// With the player moved to x 10, after 5 s the first background layer sits near x 6,
		// following the camera, and ScoreShadow copies the score.
		Assert.Equal(6f, GameObject.Find("backgroundLayer1").transform.position.x, 1);
		Assert.Equal("7", Get<GUIText>("ScoreShadow").text);
	}
}
