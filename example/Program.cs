// The console host: does the engine's part for the game. It builds each scene's objects with their inspector
// values, runs frames at 60 a second and turns typed words into button clicks.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
	/// <summary>
	/// Hands Build to the engine and loads the menu. Each later input line is either a number of
	/// seconds, run as Math.Round(seconds * 60) frames of 1/60 s (2.5 gives 150 frames), or a word
	/// that is clicked and then followed by one frame. The status line is printed after every input
	/// line.
	/// </summary>
	static void Main()
	{
		Engine.BuildScene = Build;
		Application.LoadLevel("Menu Scene");
		// LoadLevel only queues the name, so this zero-length frame builds the menu and runs its
		// Awake and Start before the first status.
		Engine.Frame(0);
		Console.WriteLine(Status());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line == "")
				continue;
			if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				// Stops as soon as a script sets quit; zero or a negative number runs no frames.
				for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++)
					Engine.Frame(1f / 60);
			} else {
				Click(line);
				// The frame after a click builds any scene the click loaded, so the status shows
				// that scene.
				Engine.Frame(1f / 60);
			}
			Console.WriteLine(Status());
		}
	}

	// As a button's On Click: the public method of that name on a component of the scene.
	static void Click(string word)
	{
		// Only active objects are searched, in the order they were made. Only the first component
		// with a public parameterless method of exactly that name is called, and that can be an
		// inherited or static one.
		foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()) {
			MethodInfo method = script.GetType().GetMethod(word, Type.EmptyTypes);
			if (method != null) {
				method.Invoke(script, null);
				return;
			}
		}
		Console.WriteLine("no button here calls " + word);
	}

	static string Status()
	{
		string line = Application.loadedLevelName;
		// The two track managers share field names but no type, so their fields are read through
		// dynamic. The cast lets ?? accept both, and a level-1 manager wins if both exist.
		dynamic ui = (MonoBehaviour)Object.FindObjectOfType<uiManager>() ?? Object.FindObjectOfType<uiManager1>();
		if (ui != null)
			line += string.Format(" | {0} | {1} | {2} | meter {3}", ui.scoretext.text, ui.fueltext.text, ui.highestscore.text, ui.slider.value);
		Rigidbody2D car = Object.FindObjectOfType<Rigidbody2D>();
		if (car != null)
			line += " | car x " + car.transform.position.x.ToString("0.000", CultureInfo.InvariantCulture);
		return line;
	}

	// The scenes that the scripts load, matched without regard to case.
	static void Build(string scene)
	{
		// Lowering the name lets loads such as Level1 match; a name not listed here leaves the new
		// scene empty.
		switch (scene.ToLowerInvariant()) {
		case "menu scene":
			new GameObject("Menu").AddComponent<uiManagerMenu>();
			break;
		case "level select scene":
			new GameObject("Level Select").AddComponent<UiManagerLevel>();
			break;
		case "help scene":
			new GameObject("Help").AddComponent<UiManagerHelp>();
			break;
		case "gameoverscene":
			new GameObject("Game Over").AddComponent<UiManagerGameOver>();
			break;
		case "level1":
			Track(false, -0.362f, 0.375f, 4);
			break;
		case "level2":
			Track(true, -0.191f, 0.177f, 2);
			break;
		}
	}

	// A track whose road runs from left to right, with one spawn point a lane.
	static void Track(bool second, float left, float right, int lanes)
	{
		new GameObject("Main Camera").AddComponent<CameraScript>();
		GameObject track = new GameObject("Track");
		track.AddComponent<Renderer>();
		track.AddComponent<TrackMove>().speed = 0.5f;

		GameObject canvas = new GameObject("Canvas");
		// second picks the level-2 scripts, whose fields match the level-1 ones, so the wiring
		// below is shared through dynamic.
		dynamic ui = second ? (MonoBehaviour)canvas.AddComponent<uiManager1>() : canvas.AddComponent<uiManager>();
		ui.scoretext = new GameObject("Score").AddComponent<Text>();
		ui.fueltext = new GameObject("Fuel").AddComponent<Text>();
		ui.highestscore = new GameObject("High Score").AddComponent<Text>();
		Slider slider = new GameObject("Meter").AddComponent<Slider>();
		// maxValue must be set first because the slider clamps to its current range, whose default
		// maximum is 1; setting value 200 first would leave 1.
		slider.maxValue = 200;
		slider.value = 200;
		ui.slider = slider;
		ui.AS = canvas.AddComponent<AudioSource>();
		ui.Ps = new GameObject("Pause Panel");
		ui.Ps.SetActive(false);
		ui.buttons = new[] { new GameObject("Resume").AddComponent<Button>(), new GameObject("Menu").AddComponent<Button>() };
		foreach (Button button in ui.buttons)
			button.gameObject.SetActive(false);

		GameObject car = new GameObject("Car");
		car.tag = "Player";
		car.transform.position = new Vector3((left + right) / 2, -0.721f, -2);
		car.AddComponent<Rigidbody2D>();
		Box(car, 0.1f, 0.25f);
		dynamic controller = second ? (MonoBehaviour)car.AddComponent<carController1>() : car.AddComponent<carController>();
		controller.ui = ui;

		// Rocks, cans and coins are made as inactive templates that the spawners are given.
		GameObject rock = Prefab("Rock Car", "rock Obstacle", 0.1f, 0.25f);
		rock.AddComponent<obstacleMove>();
		GameObject can = Prefab("Gas Can", "GasCan", 0.08f, 0.1f);
		can.AddComponent<GasCanMove>();
		GameObject coin = Prefab("Coin", "Coin", 0.05f, 0.05f);
		coin.AddComponent<obstacleMove>();

		Transform[] points = new Transform[lanes];
		for (int i = 0; i < lanes; i++) {
			points[i] = new GameObject("Spawn Point").transform;
			// Lanes are evenly spaced from left to right, so level 1 gives -0.362, about -0.116,
			// about 0.129 and 0.375. lanes must be at least 2, since one lane divides 0 by 0.
			points[i].position = new Vector3(left + i * (right - left) / (lanes - 1), 1, 0);
		}
		dynamic cars = second ? (MonoBehaviour)new GameObject("Car Spawner").AddComponent<CarSpawner1>() : new GameObject("Car Spawner").AddComponent<CarSpawner>();
		cars.car = new[] { rock };
		cars.SpawnPoints = points;
		dynamic fuel = second ? (MonoBehaviour)new GameObject("Fuel Spawner").AddComponent<FuelSpawner1>() : new GameObject("Fuel Spawner").AddComponent<FuelSpawner>();
		fuel.fuel = can;
		fuel.SpawnPoints = points;
		fuel.spawntime = 7f;
		CoinSpawner coins = new GameObject("Coin Spawner").AddComponent<CoinSpawner>();
		coins.coin = coin;
		coins.SpawnPoints = points;
		coins.Initialspawntime = 5f;

		GameObject destroyer = new GameObject("Obstacle Destroyer");
		// Sits below the car (y -1.2 against -0.721) and spans the whole road, so objects passing
		// down it touch this box.
		destroyer.transform.position = new Vector3((left + right) / 2, -1.2f, 0);
		destroyer.AddComponent<obstacleDestroyer>();
		Box(destroyer, right - left, 0.1f);
	}

	/// <summary>
	/// The engine leaves inactive objects out, so the template neither updates nor collides; the
	/// copies Instantiate makes are active.
	/// </summary>
	static GameObject Prefab(string name, string tag, float width, float height)
	{
		GameObject prefab = new GameObject(name);
		prefab.tag = tag;
		prefab.SetActive(false);
		Box(prefab, width, height);
		return prefab;
	}

	static void Box(GameObject owner, float width, float height)
	{
		owner.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
	}
}
