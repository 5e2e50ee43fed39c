using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	// An empty scene of that name, with time running.
	static void Scene(string name)
	{
		// With no builder the load makes an empty scene. This Frame(0) performs the queued load,
		// so objects created after Scene returns survive.
		Engine.BuildScene = null;
		Engine.quit = false;
		Time.timeScale = 1;
		Application.LoadLevel(name);
		Engine.Frame(0);
	}

	static void Play(float seconds)
	{
		// Runs Math.Round(seconds * 60) frames of 1/60 s, so Play(0.05f) is 3 frames and
		// Play(2.35f) is 141. Unlike the host, it keeps going after quit.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Frame(1f / 60);
	}

	// A track's manager as the scene holds it, its meter from 0 to 200 standing at 200.
	static T Manager<T>() where T : MonoBehaviour, new()
	{
		GameObject canvas = new GameObject("Canvas");
		dynamic ui = canvas.AddComponent<T>();
		ui.scoretext = new GameObject("Score").AddComponent<Text>();
		ui.fueltext = new GameObject("Fuel").AddComponent<Text>();
		ui.highestscore = new GameObject("High Score").AddComponent<Text>();
		ui.slider = new GameObject("Meter").AddComponent<Slider>();
		// maxValue goes first because the slider clamps to its range, whose default maximum is 1.
		ui.slider.maxValue = 200;
		ui.slider.value = 200;
		ui.AS = canvas.AddComponent<AudioSource>();
		ui.Ps = new GameObject("Pause Panel");
		ui.Ps.SetActive(false);
		ui.buttons = new[] { new GameObject("Resume").AddComponent<Button>() };
		ui.buttons[0].gameObject.SetActive(false);
		return (T)ui;
	}

	static GameObject Thing(string tag, float x, float y)
	{
		GameObject thing = new GameObject(tag) { tag = tag };
		thing.transform.position = new Vector3(x, y, 0);
		// A 0.1 by 0.1 box, so two Things collide when their centres are under 0.1 apart on both
		// axes, as 0 and 0.05 are.
		thing.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
		return thing;
	}

	static GameObject Prefab(string tag)
	{
		GameObject prefab = new GameObject(tag) { tag = tag };
		// Inactive and without a box, so it is neither found by Tagged nor touched in collisions;
		// it serves as a spawner's template.
		prefab.SetActive(false);
		return prefab;
	}

	static Transform[] Points()
	{
		Transform[] points = { new GameObject("Point").transform, new GameObject("Point").transform };
		points[0].position = new Vector3(-0.3f, 1, 0);
		points[1].position = new Vector3(0.3f, 1, 0);
		return points;
	}

	static Transform[] Tagged(string tag)
	{
		// Only active objects count, so a template with the same tag is left out.
		return Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.tag == tag).ToArray();
	}

	[Fact]
	public void Menu_level_select_and_help_buttons_open_their_scenes()
	{
		Scene("Menu Scene");
		uiManagerMenu menu = new GameObject("Menu").AddComponent<uiManagerMenu>();
		UiManagerLevel level = new GameObject("Level Select").AddComponent<UiManagerLevel>();
		UiManagerHelp help = new GameObject("Help").AddComponent<UiManagerHelp>();
		// Runs Awake and Start on the three managers before their buttons are pressed.
		Engine.Frame(0);
		// No frame runs between clicks, so the managers outlive each load. The stub sets
		// loadedLevelName at once, which is what each check reads.
		foreach (var (click, scene) in new (Action, string)[] { (menu.play, "Level Select Scene"), (menu.Setting, "Settings Scene"), (menu.Help, "Help Scene"), (level.Fourway, "level1"), (level.Twoway, "level2"), (help.Back, "Menu Scene") }) {
			click();
			Assert.Equal(scene, Application.loadedLevelName);
		}
		menu.Quit();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Game_over_restarts_the_last_track_with_time_running_or_leaves()
	{
		// PlayerPrefs outlive tests, so the last track is set here for Restart.
		PlayerPrefs.SetString("PlayerLevel", "level2");
		Scene("GameOverScene");
		UiManagerGameOver over = new GameObject("Game Over").AddComponent<UiManagerGameOver>();
		Engine.Frame(0);
		Time.timeScale = 0;
		over.Restart();
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		over.Menu();
		Assert.Equal("Menu Scene", Application.loadedLevelName);
		over.Quit();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Track_1_scores_and_burns_fuel_every_half_second_until_the_meter_is_empty()
	{
		PlayerPrefs.SetInt("High Score", 0);
		Scene("level1");
		uiManager ui = Manager<uiManager>();
		Engine.Frame(0);
		// Play(0.9f) is 54 frames and Play(2.35f) is 141, so the checks fall at about 0.9 s and
		// 3.25 s.
		ui.fuelupdated();
		Play(0.9f);
		Assert.Equal(200, ui.slider.value);
		Play(2.35f);
		Assert.Equal("Score : 5", ui.scoretext.text);
		Assert.Equal("High Score : 5", ui.highestscore.text);
		Assert.Equal(195, ui.slider.value);
		Assert.Equal("level1", PlayerPrefs.GetString("PlayerLevel"));
		// At one point per half second, an empty 200-point meter takes about 100 s. So 3.25 + 98 s
		// is past it, and the expected high score equals those 200 points.
		Play(98);
		Assert.Equal("GameOverScene", Application.loadedLevelName);
		Assert.Equal(200, PlayerPrefs.GetInt("High Score"));
	}

	[Fact]
	public void Empty_fuel_ends_the_game_too_and_an_unbeaten_high_score_stays()
	{
		PlayerPrefs.SetInt("High Score", 500);
		Scene("level1");
		uiManager ui = Manager<uiManager>();
		Engine.Frame(0);
		Play(2.25f);
		ui.ValueUpdated();
		Play(99);
		Assert.Equal("GameOverScene", Application.loadedLevelName);
		Assert.Equal(3, ui.slider.value);
		Assert.Equal(500, PlayerPrefs.GetInt("High Score"));
		Assert.Equal("High Score : 500", ui.highestscore.text);
	}

	[Fact]
	public void Pause_freezes_time_score_and_music_until_pressed_again_and_only_from_1_or_0()
	{
		Scene("level1");
		uiManager ui = Manager<uiManager>();
		Engine.Frame(0);
		Play(1.25f);
		ui.pause();
		// With timeScale 0 each frame's deltaTime is 0 and the clock stands still, so the two
		// paused seconds must leave score and meter unchanged.
		Assert.Equal(0, Time.timeScale);
		Assert.True(ui.Ps.activeSelf && ui.buttons[0].gameObject.activeSelf);
		Assert.False(ui.AS.isPlaying);
		Play(2);
		Assert.Equal("Score : 1", ui.scoretext.text);
		Assert.Equal(199, ui.slider.value);
		ui.pause();
		Assert.Equal(1, Time.timeScale);
		Assert.False(ui.Ps.activeSelf || ui.buttons[0].gameObject.activeSelf);
		Assert.True(ui.AS.isPlaying);
		Play(0.5f);
		Assert.Equal(198, ui.slider.value);
		Time.timeScale = 0.5f;
		ui.pause();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(ui.Ps.activeSelf);
	}

	[Fact]
	public void Sound_mutes_and_unmutes_only_while_the_music_plays()
	{
		Scene("level1");
		uiManager ui = Manager<uiManager>();
		Engine.Frame(0);
		ui.Sound();
		Assert.True(ui.AS.mute);
		ui.Sound();
		Assert.False(ui.AS.mute);
		ui.Sound();
		// Sound is pressed while paused, and again after the music is stopped; in both cases mute
		// must stay as it was.
		ui.pause();
		ui.Sound();
		Assert.True(ui.AS.mute);
		ui.pause();
		ui.AS.Stop();
		ui.Sound();
		Assert.True(ui.AS.mute);
	}

	[Fact]
	public void Leaving_or_replaying_track_1_saves_a_beaten_high_score()
	{
		PlayerPrefs.SetInt("High Score", 0);
		Scene("level1");
		uiManager ui = Manager<uiManager>();
		Engine.Frame(0);
		Play(1.25f);
		// Time is stopped and High Score reset to 0 before each click, so every button must
		// restore timeScale 1 and save the score of 1 again. Exit is expected to keep level1 and
		// set quit.
		Time.timeScale = 0;
		foreach (var (click, scene) in new (Action, string)[] { (ui.Exit, "level1"), (ui.Menu, "Menu Scene"), (ui.play, "Level1") }) {
			PlayerPrefs.SetInt("High Score", 0);
			click();
			Assert.Equal(1, PlayerPrefs.GetInt("High Score"));
			Assert.Equal(scene, Application.loadedLevelName);
		}
		Assert.True(Engine.quit);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Track_2_keeps_its_own_high_score_and_replays_level_2()
	{
		PlayerPrefs.SetInt("High Score", 9);
		PlayerPrefs.SetInt("High Score1", 0);
		Scene("level2");
		uiManager1 ui = Manager<uiManager1>();
		Engine.Frame(0);
		Play(1.25f);
		ui.play();
		Assert.Equal("level2", PlayerPrefs.GetString("PlayerLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("High Score1"));
		Assert.Equal(9, PlayerPrefs.GetInt("High Score"));
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void Steering_moves_at_carspeed_and_keeps_each_car_on_its_road()
	{
		foreach (bool second in new[] { false, true }) {
			Scene(second ? "level2" : "level1");
			GameObject car = new GameObject("Car");
			car.AddComponent<Rigidbody2D>();
			dynamic controller = second ? (MonoBehaviour)car.AddComponent<carController1>() : car.AddComponent<carController>();
			// The car starts at x 0, so -0.1 after 3 frames means a speed of 2 units a second; a
			// stopped car then stays put for half a second.
			Engine.Frame(0);
			controller.MoveLeft();
			Play(0.05f);
			Assert.Equal(-0.1, car.transform.position.x, 3);
			controller.VelocityZero();
			Play(0.5f);
			Assert.Equal(-0.1, car.transform.position.x, 3);
			controller.MoveRight();
			// A full second to the right would reach 1.9 unchecked, so ending at the road's right
			// edge (0.375 or 0.177) shows the clamp. Going left likewise ends at -0.362 or -0.191.
			Play(1);
			Assert.Equal(second ? 0.177 : 0.375, car.transform.position.x, 3);
			controller.MoveLeft();
			Play(1);
			Assert.Equal(second ? -0.191 : -0.362, car.transform.position.x, 3);
		}
	}

	[Fact]
	public void A_rock_on_the_car_removes_both_and_ends_the_game()
	{
		foreach (bool second in new[] { false, true }) {
			Scene(second ? "level2" : "level1");
			GameObject car = Thing("Player", 0, -0.721f);
			dynamic controller = second ? (MonoBehaviour)car.AddComponent<carController1>() : car.AddComponent<carController>();
			controller.ui = second ? (dynamic)Manager<uiManager1>() : Manager<uiManager>();
			// The centres are 0.021 apart, under 0.1, so the two collide in the very first frame
			// and are gone when it ends.
			Thing("rock Obstacle", 0, -0.7f);
			Engine.Frame(0);
			Assert.Empty(Tagged("Player").Concat(Tagged("rock Obstacle")));
			Assert.Equal("GameOverScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void Traffic_comes_at_a_spawn_point_after_3_s_then_every_3_s()
	{
		foreach (bool second in new[] { false, true }) {
			Scene(second ? "level2" : "level1");
			GameObject owner = new GameObject("Car Spawner");
			dynamic spawner = second ? (MonoBehaviour)owner.AddComponent<CarSpawner1>() : owner.AddComponent<CarSpawner>();
			spawner.car = new[] { Prefab("rock Obstacle") };
			spawner.SpawnPoints = Points();
			// There is no Frame(0) first, so the first frame of Play runs Start. The checks expect
			// no rock at 2.9 s, one at 3.1 s, still one at 5.8 s and two at 6.1 s.
			Play(2.9f);
			Assert.Empty(Tagged("rock Obstacle"));
			Play(0.2f);
			Assert.Contains(Tagged("rock Obstacle").Single().position.x, new[] { -0.3f, 0.3f });
			Play(2.7f);
			Assert.Single(Tagged("rock Obstacle"));
			Play(0.3f);
			Assert.Equal(2, Tagged("rock Obstacle").Length);
		}
	}

	[Fact]
	public void Five_coins_stack_above_one_spawn_point_every_Initialspawntime()
	{
		Scene("level1");
		CoinSpawner spawner = new GameObject("Coin Spawner").AddComponent<CoinSpawner>();
		spawner.coin = Prefab("Coin");
		spawner.SpawnPoints = Points();
		spawner.Initialspawntime = 2;
		// At 2.1 s there is one batch: five coins above one point, 0.1 apart from y 1.1 to 1.5. By
		// 4.1 s a second batch makes ten.
		Play(2.1f);
		Transform[] coins = Tagged("Coin");
		Assert.Single(coins.Select(c => c.position.x).Distinct());
		Assert.Equal(new[] { 1.1, 1.2, 1.3, 1.4, 1.5 }, coins.Select(c => Math.Round(c.position.y, 3)).OrderBy(y => y));
		Play(2);
		Assert.Equal(10, Tagged("Coin").Length);
	}

	[Fact]
	public void A_gas_can_comes_every_spawntime()
	{
		foreach (bool second in new[] { false, true }) {
			Scene(second ? "level2" : "level1");
			GameObject owner = new GameObject("Fuel Spawner");
			dynamic spawner = second ? (MonoBehaviour)owner.AddComponent<FuelSpawner1>() : owner.AddComponent<FuelSpawner>();
			spawner.fuel = Prefab("GasCan");
			spawner.SpawnPoints = Points();
			spawner.spawntime = 2f;
			Play(1.9f);
			Assert.Empty(Tagged("GasCan"));
			Play(0.2f);
			Assert.Single(Tagged("GasCan"));
			Play(2);
			Assert.Equal(2, Tagged("GasCan").Length);
		}
	}

	[Fact]
	public void A_gas_can_refuels_the_tracks_manager_on_the_player_and_is_lost_on_a_rock()
	{
		foreach (bool second in new[] { false, true }) {
			Scene(second ? "level2" : "level1");
			Slider meter = second ? Manager<uiManager1>().slider : Manager<uiManager>().slider;
			// Player and can stand 0.05 apart, so they touch in the first frame. The meter is
			// expected to rise from 100 to 110, and only the can goes.
			meter.value = 100;
			Thing("Player", 0, 0);
			Thing("GasCan", 0, 0.05f).AddComponent<GasCanMove>();
			Engine.Frame(0);
			Assert.Equal(110, meter.value);
			Assert.Empty(Tagged("GasCan"));
			Assert.Single(Tagged("Player"));
		}
		Thing("GasCan", 0, 0).AddComponent<GasCanMove>();
		Thing("rock Obstacle", 0, 0.05f);
		Engine.Frame(0);
		Assert.Empty(Tagged("GasCan").Concat(Tagged("rock Obstacle")));
	}

	[Fact]
	public void Rocks_and_cans_fall_at_speed_1_and_speed_up_every_30_s()
	{
		Scene("level1");
		Transform rock = new GameObject("Rock").AddComponent<obstacleMove>().transform;
		Transform can = new GameObject("Gas Can").AddComponent<GasCanMove>().transform;
		// Falling at speed 1, the rock is at -1 after 1 s. 31 s at that speed would give -31, so
		// the expected -31.4 carries the speed-up after 30 s.
		Play(1);
		Assert.Equal(-1, rock.position.y, 1);
		Play(30);
		Assert.Equal(-31.4, rock.position.y, 1);
		Assert.Equal(-31.3, can.position.y, 1);
	}

	[Fact]
	public void The_destroyer_clears_rocks_cans_coins_and_destroyers_but_not_the_player()
	{
		Scene("level1");
		// The destroyer is tagged Untagged so the test can tell it from the Obstacle Destroyer
		// Thing; every Thing sits at 0,0 and overlaps it.
		Thing("Untagged", 0, 0).AddComponent<obstacleDestroyer>();
		foreach (string tag in new[] { "rock Obstacle", "GasCan", "Coin", "Obstacle Destroyer", "Player" })
			Thing(tag, 0, 0);
		Engine.Frame(0);
		Assert.Equal(new[] { "Untagged", "Player" }, Object.FindObjectsOfType<BoxCollider2D>().Select(b => b.gameObject.tag));
	}

	[Fact]
	public void The_track_scrolls_by_time_times_speed()
	{
		Scene("level1");
		GameObject track = new GameObject("Track");
		Renderer renderer = track.AddComponent<Renderer>();
		track.AddComponent<TrackMove>().speed = 0.5f;
		// Time.time is the engine clock, which keeps running across scenes and tests, so the
		// expectation uses it rather than 2 s.
		Play(2);
		Assert.Equal(Time.time * 0.5f, renderer.material.mainTextureOffset.y, 4);
	}
}
