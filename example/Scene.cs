// The start: plays the engine's part for the game scripts. It builds the scene they expect, runs
// frames and passes on what the user types, one command a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	public GameObject gamePlay;
	/// <summary>
	/// Panels indexed 0 to 12. Status lists the active ones and reads child 0 of panels 0, 1, 2 and
	/// 4 as the score; panel 5 is the HUD, whose first four children Status prints in the order
	/// they are made below.
	/// </summary>
	public GameObject[] UI = new GameObject[13];
	public GameObject EnemyContainer;
	/// <summary>
	/// Set when a command leads to another scene; Main then stops reading.
	/// </summary>
	public bool ended;
	/// <summary>
	/// args[0] is the car number and args[1] the level. Each input line is passed to Run and the
	/// reply is printed, until input ends or a scene change ends the run.
	/// </summary>
	public static void Main(string[] args)
	{
		// The level-selection scene's part: the car and the level to play.
		PlayerPrefs.SetInt("car", int.Parse(args[0]));
		PlayerPrefs.SetInt("CurrentLevel", int.Parse(args[1]));
		Scene scene = new Scene();
		string line;
		while (!scene.ended && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(scene.Run(line));
		}
	}
	public Scene()
	{
		this.Build();
	}
	private static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		foreach (Type type in components)
		{
			gameObject.AddComponent(type);
		}
		return gameObject;
	}
	private void Build()
	{
		// The lists are emptied so that a rebuild after a reload of the same level starts from
		// nothing; PlayerPrefs and static fields of the game scripts keep their values.
		Engine.Clear();
		Application.loadedLevelName = "GamePlay";
		// Prefabs are kept out of the scene under an inactive holder.
		GameObject prefabs = new GameObject("Prefabs");
		// Children of this inactive holder are not active in the hierarchy, so frames skip their
		// Start and Update and the find calls ignore them. A copy made by Instantiate has no
		// parent and is active.
		prefabs.SetActive(false);
		this.gamePlay = Scene.Make("GamePlay", null, typeof(GamePlay), typeof(TrollyManagement), typeof(AD), typeof(AudioSource), typeof(timer));
		GamePlay game = this.gamePlay.GetComponent<GamePlay>();
		for (int i = 0; i < 13; i++)
		{
			this.UI[i] = Scene.Make("UI" + i, null);
			// Panels 0, 1, 2 and 4 get a score_txt as child 0, which Status reads.
			if (i == 0 || i == 1 || i == 2 || i == 4)
			{
				Scene.Make("score_txt", this.UI[i], typeof(Text));
			}
		}
		foreach (string name in new string[] { "P_txt", "parking_txt", "coin_txt", "Distance_mesh", "FPS" })
		{
			Scene.Make(name, this.UI[5], typeof(Text));
		}
		Scene.Make("CollisionSprite", this.UI[5], typeof(Image));
		this.UI[6].AddComponent(typeof(Image));
		game.UI = this.UI;
		game.StartSprite = new Sprite[] { new Sprite(), new Sprite() };
		game.tut = new GameObject[] { Scene.Make("tut0", this.UI[10]), Scene.Make("tut1", this.UI[10]) };
		game.arrow = Scene.Make("arrow", this.gamePlay);
		game.Force = Scene.Make("Force", null);
		game.EnemyContainer = this.EnemyContainer = Scene.Make("EnemyContainer", null);
		game._EnemyPosition = Scene.Make("_EnemyPosition", null);
		// 22 positions on a grid of 5 per row, 40 units apart: i = 12 gives (80, 0, 80). levelPath
		// entries index these.
		for (int i = 0; i < 22; i++)
		{
			Scene.Make("Position" + i, game._EnemyPosition, typeof(Renderer)).transform.position = new Vector3((float)(i % 5 * 40), 0f, (float)(i / 5 * 40));
		}
		game.Enemy_ = new GameObject[] { Scene.Area(prefabs) };
		TrollyManagement data = this.gamePlay.GetComponent<TrollyManagement>();
		// Start is called by hand so that LoadType exists for the loop below. The engine calls it
		// again on the first frame, which rebuilds its tables but leaves modeOneLoad and
		// modeTwoLoad alone.
		data.Start();
		game.Players = new GameObject[7];
		data.modeOneLoad = new GameObject[7][];
		data.modeTwoLoad = new GameObject[7][];
		for (int car = 0; car < 7; car++)
		{
			// Seven car templates, Car1 to Car7, kinematic and with their driving scripts off
			// until the game activates the chosen one.
			GameObject player = game.Players[car] = Scene.Make("Car" + (car + 1), prefabs, typeof(Rigidbody), typeof(CharacterJoint), typeof(Collider), typeof(CarController), typeof(CarAudio), typeof(CarUserControl));
			player.GetComponent<Rigidbody>().isKinematic = true;
			player.GetComponent<CarController>().enabled = false;
			player.GetComponent<CarAudio>().enabled = false;
			player.GetComponent<CarUserControl>().enabled = false;
			// The joint is child 0 of the car, which Enter uses as the contact for a trolly's
			// hitch.
			Scene.Make("joint", player, typeof(JointTrolly), typeof(Rigidbody), typeof(Collider));
			data.modeOneLoad[car] = new GameObject[2];
			data.modeTwoLoad[car] = new GameObject[2];
			// A car of load type 0 gets no loads; its two slots stay null.
			for (int k = 0; k < 2 && data.LoadType[car] != 0; k++)
			{
				GameObject load = Scene.Make((data.LoadType[car] == 1) ? "Cargo" : "Trolly", prefabs, typeof(Rigidbody));
				GameObject loads = (data.LoadType[car] == 1) ? load : Scene.Make("Loads", load);
				for (int i = 0; i < 3; i++)
				{
					Scene.Make("Box", loads);
				}
				// A cargo car keeps the cargo as its load and gets an extra area as its pickup. A
				// trolly's hitch is tagged so that Enter can find it.
				if (data.LoadType[car] == 1)
				{
					data.modeOneLoad[car][k] = load;
					data.modeTwoLoad[car][k] = Scene.Area(prefabs);
				}
				else
				{
					Scene.Make("hitch", load, typeof(Collider)).tag = "trolly";
					data.modeTwoLoad[car][k] = load;
				}
			}
		}
		// A single 0.1 s frame, so every active behaviour gets its Start before the first command.
		Engine.Frame(0.1f);
	}
	// A parking area: its trigger, and child 0 its ground mark.
	private static GameObject Area(GameObject prefabs)
	{
		GameObject area = Scene.Make("Area", prefabs, typeof(ParkingTrigger), typeof(Collider), typeof(Rigidbody));
		Scene.Make("mark", area);
		return area;
	}
	public string Run(string command)
	{
		string[] word = command.Split(' ');
		if (word[0] == "wait")
		{
			// The seconds are turned into 0.1 s frames, rounded: "wait 3.2" runs 32 frames, and
			// "wait 0" runs none and only reports.
			for (int i = 0; i < (int)Math.Round(double.Parse(word[1], CultureInfo.InvariantCulture) * 10.0); i++)
			{
				Engine.Frame(0.1f);
			}
		}
		else if (word[0] == "key")
		{
			// The key counts as pressed for exactly one frame.
			Input.pressed = Enum.Parse<KeyCode>(word[1]);
			Engine.Frame(0.1f);
			Input.pressed = KeyCode.None;
		}
		else if (word[0] == "click")
		{
			// Acts like a button: the named method runs on every component of the GamePlay object
			// that has it.
			this.gamePlay.SendMessage(word[1]);
		}
		else if (word[0] == "hit")
		{
			this.gamePlay.SendMessage("collisioneffect");
		}
		else if (word[0] == "enter")
		{
			// N is the child index in EnemyContainer, counting hidden areas too.
			this.Enter(this.EnemyContainer.transform.GetChild(int.Parse(word[1])));
		}
		// A load request is handled after the command. The same level name rebuilds the scene
		// (Retry, Next), while any other name ends the run with "scene" and that name.
		if (Application.levelToLoad != null)
		{
			string level = Application.levelToLoad;
			Application.levelToLoad = null;
			if (level != Application.loadedLevelName)
			{
				this.ended = true;
				return "scene " + level;
			}
			this.Build();
		}
		return this.Status();
	}
	// The car drives to the area, and the engine reports the contact: a trolly's trigger meets the
	// car's joint, any other area meets the car. An inactive object gets no contact.
	private void Enter(Transform area)
	{
		GameObject car = ParkingTrigger.PlayerCar;
		car.transform.position = area.position;
		GameObject target = area.gameObject;
		GameObject other = car;
		// If several children are tagged trolly, the last one wins.
		for (int i = 0; i < area.childCount; i++)
		{
			if (area.GetChild(i).gameObject.tag == "trolly")
			{
				target = car.transform.GetChild(0).gameObject;
				other = area.GetChild(i).gameObject;
			}
		}
		if (target.activeInHierarchy && other.activeInHierarchy)
		{
			target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		}
	}
	// One line of what a player sees.
	public string Status()
	{
		string line = "panels";
		string score = string.Empty;
		for (int i = 0; i < 13; i++)
		{
			if (this.UI[i].activeSelf)
			{
				line += " " + i;
				// When several active panels have a score, the one with the highest index is
				// shown.
				if (this.UI[i].transform.childCount > 0 && this.UI[i].transform.GetChild(0).gameObject.name == "score_txt")
				{
					score = " | " + this.UI[i].transform.GetChild(0).GetComponent<Text>().text;
				}
			}
		}
		Transform hud = this.UI[5].transform;
		int areas = 0;
		// Only areas still shown are counted; a finished one is hidden by its trigger.
		for (int i = 0; i < this.EnemyContainer.transform.childCount; i++)
		{
			areas += this.EnemyContainer.transform.GetChild(i).gameObject.activeSelf ? 1 : 0;
		}
		GameObject arrow = this.gamePlay.GetComponent<GamePlay>().arrow;
		return string.Concat(new object[]
		{
			line, " | ", hud.GetChild(0).GetComponent<Text>().text, " | ", hud.GetChild(1).GetComponent<Text>().text,
			" | coins ", hud.GetChild(2).GetComponent<Text>().text, " | ", hud.GetChild(3).GetComponent<Text>().text,
			" | time ", (int)timer.timeLeft, " | scale ", Time.timeScale, " | trolly ", GamePlay.trollyAttached ? "yes" : "no",
			" | areas ", areas, " | arrow ", (int)Math.Round((double)arrow.transform.rotation.eulerAngles.y), score
		});
	}
}
