/*
 * Runs one level in which the player's vehicle follows an ordered route of targets built from
 * TrollyManagement tables, picking up trollies or loads and reaching parking areas, with only the
 * current target active and the guide arrow pointed at it. Progress is the static ParkingAreaLeft
 * counter, counting down from totalParking; the current target's index in parkingArea is
 * totalParking - ParkingAreaLeft, and connectTrolly and enemyDown are the calls that advance it.
 * Lives, coins saved in PlayerPrefs and timer.timeLeft feed the HUD through updateStatus. A run
 * ends through LeveComplete, Timeup or levelFailed, each guarded by GameStart so that only the
 * first one applies. UI panels are switched through SetActiveItem, and lastUi remembers what to
 * restore after the escape or warning panel.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
	/// <summary>
	/// Shared with other scripts; set false when a run ends, so the end handlers and the buy-more
	/// actions are refused afterwards.
	/// </summary>
	public static bool GameStart;
	/// <summary>
	/// Route steps still to do; totalParking - ParkingAreaLeft gives the index of the current
	/// target in parkingArea.
	/// </summary>
	public static int ParkingAreaLeft;
	/// <summary>
	/// First child of a route entry, set from route entries in Initializ and connectTrolly.
	/// </summary>
	public static GameObject parkingBG;
	public static int levelDone;
	/// <summary>
	/// True between connectTrolly and ditachTrolly; enemyDown uses it to detach before counting a
	/// drop.
	/// </summary>
	public static bool trollyAttached;
	public Sprite[] StartSprite;
	public GameObject[] UI;
	public GameObject[] Players;
	public GameObject[] tut;
	public GameObject[] joint;
	public GameObject arrow;
	public GameObject shadow;
	public GameObject Force;
	public GameObject EnemyContainer;
	[HideInInspector]
	public GameObject PlayerVehicle;
	[HideInInspector]
	public int CarNumber;
	[HideInInspector]
	public int currentlevel;
	private Image CollisionSprite;
	private Text PText;
	private Text fps;
	private Text parking_txt;
	private Text Coin_txt;
	private Text Distance_Text;
	private bool sceneLoaded;
	private bool showTime;
	/// <summary>
	/// Route targets in visiting order, sized to the level path length; the first path entry only
	/// places the car, so the last slot stays null. A path of 5 entries fills slots 0 to 3.
	/// </summary>
	private GameObject[] parkingArea;
	private GameObject player;
	private int totalParking;
	/// <summary>
	/// Finished drop-offs counted by enemyDown; each is worth 1000 points in saveScore.
	/// </summary>
	private int totalParked;
	/// <summary>
	/// Highest level this car may play, which is its saved completion count plus one; LeveComplete
	/// unlocks more only when currentlevel equals it.
	/// </summary>
	private int levelname;
	private int life;
	/// <summary>
	/// Last panel set shown; 9 stands for panels 5 and 9, and 10 for panels 5, 9 and 10.
	/// </summary>
	private int lastUi;
	private int totalCoin;
	private int levelscore;
	/// <summary>
	/// Scratch list of panel indices handed to SetActiveItem.
	/// </summary>
	private int[] tempObj;
	/// <summary>
	/// Marker indices already picked by _RandomNumber; loadCar prefills it with 100, so unused
	/// slots match no marker index below 100.
	/// </summary>
	private int[] newvalue;
	private int randomNumber;
	private int parkingAreaAdded;
	private int nextValue;
	private bool newValue;
	private bool playerPlaced;
	public GameObject _EnemyPosition;
	public GameObject[] Enemy_;
	private TrollyManagement trollyData;
	private GameObject carload;
	private AD Ad;
	private int postionNumber;
	/// <summary>
	/// Per level (index currentlevel - 1), the highest marker index _RandomNumber accepts.
	/// </summary>
	private int[] playerPostion = new int[]
	{
		0,
		21,
		3,
		8,
		9,
		4,
		1,
		14,
		13,
		16,
		17,
		8,
		15,
		11,
		15,
		16,
		17,
		13,
		12,
		1
	};
	private int[] oldValue = new int[0];
	/// <summary>
	/// Base value for timer.timeLeft, with row CarNumber - 1 and column currentlevel - 1; 7 rows of
	/// 20, so CarNumber must be 1 to 7 and the level 1 to 20.
	/// </summary>
	private int[,] levelTimer = new int[,]
	{
		{
			18,
			53,
			44,
			92,
			57,
			256,
			143,
			150,
			250,
			252,
			300,
			285,
			186,
			253,
			191,
			241,
			143,
			480,
			316,
			216
		},
		{
			18,
			53,
			44,
			92,
			57,
			256,
			143,
			150,
			250,
			252,
			300,
			285,
			186,
			253,
			191,
			241,
			143,
			480,
			316,
			216
		},
		{
			140,
			130,
			150,
			170,
			320,
			260,
			420,
			285,
			240,
			240,
			400,
			335,
			370,
			365,
			330,
			370,
			300,
			407,
			500,
			485
		},
		{
			120,
			90,
			90,
			105,
			180,
			250,
			306,
			218,
			250,
			370,
			358,
			294,
			270,
			275,
			315,
			285,
			332,
			424,
			410,
			540
		},
		{
			90,
			85,
			90,
			140,
			200,
			190,
			270,
			200,
			205,
			260,
			300,
			285,
			280,
			260,
			300,
			310,
			270,
			410,
			345,
			470
		},
		{
			117,
			150,
			160,
			190,
			290,
			280,
			450,
			285,
			240,
			240,
			400,
			335,
			370,
			365,
			330,
			370,
			300,
			407,
			500,
			485
		},
		{
			117,
			150,
			160,
			190,
			290,
			280,
			450,
			285,
			240,
			240,
			400,
			335,
			370,
			365,
			330,
			370,
			300,
			407,
			500,
			485
		}
	};
	/// <summary>
	/// Added to levelTimer in loadGameAssets, with the same layout; each row falls as the level
	/// grows, from 50 or 25 down to 5.
	/// </summary>
	private int[,] extraTime = new int[,]
	{
		{
			50,
			50,
			45,
			45,
			40,
			40,
			35,
			35,
			30,
			30,
			25,
			25,
			20,
			20,
			15,
			15,
			10,
			10,
			5,
			5
		},
		{
			25,
			25,
			22,
			22,
			20,
			20,
			16,
			16,
			15,
			15,
			12,
			12,
			10,
			10,
			7,
			7,
			5,
			5,
			5,
			5
		},
		{
			25,
			25,
			22,
			22,
			20,
			20,
			16,
			16,
			15,
			15,
			12,
			12,
			10,
			10,
			7,
			7,
			5,
			5,
			5,
			5
		},
		{
			25,
			25,
			22,
			22,
			20,
			20,
			16,
			16,
			15,
			15,
			12,
			12,
			10,
			10,
			7,
			7,
			5,
			5,
			5,
			5
		},
		{
			25,
			25,
			22,
			22,
			20,
			20,
			16,
			16,
			15,
			15,
			12,
			12,
			10,
			10,
			7,
			7,
			5,
			5,
			5,
			5
		},
		{
			25,
			25,
			22,
			22,
			20,
			20,
			16,
			16,
			15,
			15,
			12,
			12,
			10,
			10,
			7,
			7,
			5,
			5,
			5,
			5
		},
		{
			25,
			25,
			22,
			22,
			20,
			20,
			16,
			16,
			15,
			15,
			12,
			12,
			10,
			10,
			7,
			7,
			5,
			5,
			5,
			5
		}
	};
	private void Start()
	{
		this.Ad = base.GetComponent<AD>();
		GamePlay.GameStart = false;
		// Time.timeScale is global and survives scene loads, so a level entered from a paused
		// state would otherwise stay frozen.
		Time.timeScale = 1f;
		this.sceneLoaded = false;
		GamePlay.levelDone = 0;
		base.StartCoroutine(this.Initializ());
		// -1 is SleepTimeout.NeverSleep, which keeps the screen awake during play.
		Screen.sleepTimeout = -1;
	}
	/// <summary>
	/// Points the arrow at the current target and makes Escape toggle panel 8, which freezes time
	/// while it is open.
	/// </summary>
	private void Update()
	{
		// The object check also skips the null last slot, reached when ParkingAreaLeft hits 0, and
		// any target that has been destroyed.
		if (GamePlay.GameStart && this.parkingArea.Length > 0 && this.sceneLoaded && this.parkingArea[this.totalParking - GamePlay.ParkingAreaLeft])
		{
			this.arrow.transform.LookAt(this.parkingArea[this.totalParking - GamePlay.ParkingAreaLeft].transform);
		}
		if (Input.GetKeyDown(KeyCode.Escape) && this.sceneLoaded)
		{
			RandomAd.AdLoaded = false;
			if (!this.UI[8].activeSelf)
			{
				this.tempObj = new int[]
				{
					8
				};
				this.SetActiveItem(this.tempObj);
				Time.timeScale = 0f;
			}
			else
			{
				// Back on the pause panel (3) time stays frozen.
				Time.timeScale = ((this.lastUi == 3) ? 0f : 1f);
				// lastUi 9 and 10 stand for panel sets, not single panels, so they are expanded
				// here; any other value reopens only that one index.
				if (this.lastUi == 9)
				{
					this.tempObj = new int[]
					{
						5,
						9
					};
					this.SetActiveItem(this.tempObj);
				}
				else if (this.lastUi == 10)
				{
					this.tempObj = new int[]
					{
						5,
						9,
						10
					};
					this.SetActiveItem(this.tempObj);
				}
				else
				{
					this.tempObj = new int[]
					{
						this.lastUi
					};
					this.SetActiveItem(this.tempObj);
				}
			}
		}
	}
	/// <summary>
	/// Order matters here: TrollyManagement is started by hand because loadCar reads its tables,
	/// and loadCar must come before loadGameAssets, which indexes the timer tables by CarNumber and
	/// currentlevel. totalParking is set only after the waits, so Update waits for sceneLoaded.
	/// </summary>
	private IEnumerator Initializ()
	{
		this.trollyData = base.GetComponent<TrollyManagement>();
		this.trollyData.Start();
		this.loadCar();
		this.loadGameAssets();
		this.tempObj = new int[]
		{
			6
		};
		this.SetActiveItem(this.tempObj);
		this.lastUi = 6;
		this.arrowDistance(0);
		yield return new WaitForSeconds(0.1f);
		this.Ad.RequestInterstitial();
		// Looked up by type name; if one is missing from the car prefab, the cast yields null and
		// enabling it throws.
		MonoBehaviour carController = this.PlayerVehicle.GetComponent("CarController") as MonoBehaviour;
		MonoBehaviour carAudio = this.PlayerVehicle.GetComponent("CarAudio") as MonoBehaviour;
		MonoBehaviour carUserControl = this.PlayerVehicle.GetComponent("CarUserControl") as MonoBehaviour;
		carController.enabled = true;
		carAudio.enabled = true;
		carUserControl.enabled = true;
		base.transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
		base.transform.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(1f);
		int uicheck = PlayerPrefs.GetInt("UIcheck");
		// One less than the array length, because the last slot is never filled.
		this.totalParking = this.parkingArea.Length - 1;
		GamePlay.ParkingAreaLeft = this.totalParking;
		this.UI[6].gameObject.GetComponent<Image>().overrideSprite = this.StartSprite[0];
		yield return new WaitForSeconds(1f);
		this.UI[6].gameObject.GetComponent<Image>().overrideSprite = this.StartSprite[1];
		// The index here is 0, so the first levelModeMix entry for this level picks whether
		// parkingBG comes from area 0 or area 1.
		if (this.trollyData.levelModeMix[this.currentlevel - 1][this.totalParking - GamePlay.ParkingAreaLeft] == 0)
		{
			GamePlay.parkingBG = this.parkingArea[0].transform.GetChild(0).gameObject;
		}
		else
		{
			GamePlay.parkingBG = this.parkingArea[1].transform.GetChild(0).gameObject;
		}
		// Only the first target is shown; later ones are activated one by one as the route
		// advances.
		this.parkingArea[0].SetActive(true);
		yield return new WaitForSeconds(1f);
		GamePlay.GameStart = true;
		this.updateStatus();
		// The level-1 tutorial appears while UIcheck is at most 5, and hideTutorial adds one per
		// dismissal, so it stops after six dismissals.
		if (this.currentlevel == 1 && uicheck <= 5)
		{
			this.tempObj = new int[]
			{
				5,
				9,
				10
			};
			this.SetActiveItem(this.tempObj);
			this.tutorial();
			this.lastUi = 10;
		}
		else
		{
			this.tempObj = new int[]
			{
				5,
				9
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 9;
		}
		// The body stays kinematic until here, so the car holds its spawn pose during setup.
		this.PlayerVehicle.GetComponent<Rigidbody>().isKinematic = false;
		this.sceneLoaded = true;
		yield return new WaitForSeconds(1f);
		this.Ad.ShowInterstitial();
		yield return new WaitForSeconds(3f);
		this.Ad.RequestInterstitial();
	}
	/// <summary>
	/// Relies on the Text references found in loadGameAssets; it is called after every change to
	/// coins, life or route progress.
	/// </summary>
	public void updateStatus()
	{
		this.Coin_txt.text = PlayerPrefs.GetInt("Coin") + string.Empty;
		this.PText.text = "Life : " + this.life;
		this.parking_txt.text = "P : " + GamePlay.ParkingAreaLeft;
		this.Distance_Text.text = "LEVEL : " + this.currentlevel;
	}
	/// <summary>
	/// Uses the saved Controller setting: 0 shows tut[1], and any other value shows tut[0].
	/// </summary>
	public void tutorial()
	{
		int controller = PlayerPrefs.GetInt("Controller");
		if (this.currentlevel > 1)
		{
			return;
		}
		if (controller == 0)
		{
			this.tut[1].SetActive(true);
			this.tut[0].SetActive(false);
		}
		else
		{
			this.tut[1].SetActive(false);
			this.tut[0].SetActive(true);
		}
	}
	/// <summary>
	/// Returns to the play panels 5 and 9 and counts the dismissal in UIcheck.
	/// </summary>
	public void hideTutorial()
	{
		PlayerPrefs.SetInt("UIcheck", PlayerPrefs.GetInt("UIcheck") + 1);
		this.tempObj = new int[]
		{
			5,
			9
		};
		this.SetActiveItem(this.tempObj);
		this.lastUi = 9;
	}
	public void coinCollect()
	{
		// Each call adds 100 to the saved total; totalCoin keeps this level's running sum.
		this.totalCoin += 100;
		PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 100);
		UnityEngine.Debug.Log(this.totalCoin);
		this.updateStatus();
	}
	/// <summary>
	/// Moves the arrow to a per-car offset; index 0 is used with no trolly attached and 1 while one
	/// is attached.
	/// </summary>
	public void arrowDistance(int i)
	{
		this.arrow.transform.localPosition = this.trollyData.arrowDistance[this.CarNumber - 1][i];
	}
	/// <summary>
	/// Frees the trolly's body, links it to the car's CharacterJoint, records the objects under its
	/// first child in TrollyManagement, and advances the route by one, activating the next target
	/// unless the route is finished.
	/// </summary>
	public void connectTrolly(GameObject Trolly)
	{
		Trolly.GetComponent<Rigidbody>().isKinematic = false;
		Trolly.GetComponent<Rigidbody>().drag = 0f;
		GamePlay.trollyAttached = true;
		this.trollyData.selectedTrolly = Trolly;
		this.Force.transform.localScale = new Vector3(0.5f, 1f, 1f);
		this.arrowDistance(1);
		this.trollyData.totalObjects = Trolly.transform.GetChild(0).transform.childCount;
		this.trollyData.totalObjectsLeft = Trolly.transform.GetChild(0).transform.childCount;
		this.trollyData.objContainer = Trolly.transform.GetChild(0).gameObject;
		this.PlayerVehicle.GetComponent<CharacterJoint>().connectedBody = Trolly.GetComponent<Rigidbody>();
		this.arrow.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Picking up counts as a route step, so one delivery uses two steps: this one and the one
		// in enemyDown.
		GamePlay.ParkingAreaLeft--;
		this.updateStatus();
		GamePlay.parkingBG = this.parkingArea[this.totalParking - GamePlay.ParkingAreaLeft].transform.GetChild(0).gameObject;
		if (GamePlay.ParkingAreaLeft == 0)
		{
			return;
		}
		this.parkingArea[this.totalParking - GamePlay.ParkingAreaLeft].SetActive(true);
	}
	/// <summary>
	/// Does nothing without an attached trolly. Otherwise the joint is moved back onto the car's
	/// own first child so it still has a connected body, the play panels return, and
	/// TrollyManagement hides the trolly.
	/// </summary>
	public void ditachTrolly()
	{
		if (GamePlay.trollyAttached)
		{
			this.trollyData.selectedTrolly.GetComponent<Rigidbody>().mass = 100f;
			// Together with the 100 in enemyDown, a delivered trolly earns 200 coins.
			this.coinCollect();
			this.trollyData.totalObjects = 0;
			this.trollyData.totalObjectsLeft = 0;
			this.trollyData.objContainer = null;
			this.arrowDistance(0);
			this.arrow.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			this.tempObj = new int[]
			{
				5,
				9
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 9;
			GamePlay.trollyAttached = false;
			this.Force.transform.localScale = new Vector3(1f, 0f, 0f);
			this.PlayerVehicle.transform.GetChild(0).gameObject.SetActive(true);
			this.PlayerVehicle.GetComponent<CharacterJoint>().connectedBody = this.PlayerVehicle.transform.GetChild(0).GetComponent<Rigidbody>();
			// When called from enemyDown, this runs before the decrement, so index - 1 is the
			// entry just before the current target; with the target at 1, this is entry 0.
			this.parkingArea[this.totalParking - GamePlay.ParkingAreaLeft - 1].GetComponent<Rigidbody>().drag = 1f;
			this.trollyData.StartCoroutine(this.trollyData.hidingTrolly());
		}
	}
	/// <summary>
	/// CarNumber is 1-based (Players[CarNumber - 1]), and any value other than 1 to 3 reads
	/// LevelCompleted instead of a per-car key.
	/// </summary>
	public void loadCar()
	{
		this.CarNumber = PlayerPrefs.GetInt("car");
		if (this.CarNumber == 1)
		{
			this.levelname = PlayerPrefs.GetInt("Car1Level") + 1;
			UnityEngine.Debug.Log(this.levelname + " levelname");
		}
		else if (this.CarNumber == 2)
		{
			this.levelname = PlayerPrefs.GetInt("Car2Level") + 1;
			UnityEngine.Debug.Log(this.levelname + " levelname");
		}
		else if (this.CarNumber == 3)
		{
			this.levelname = PlayerPrefs.GetInt("Car3Level") + 1;
			UnityEngine.Debug.Log(this.levelname + " levelname");
		}
		else
		{
			this.levelname = PlayerPrefs.GetInt("LevelCompleted") + 1;
		}
		this.PlayerVehicle = (UnityEngine.Object.Instantiate(this.Players[this.CarNumber - 1], base.transform.position, base.transform.rotation) as GameObject);
		// This object becomes a child of the car, so it follows the car.
		base.transform.parent = this.PlayerVehicle.transform;
		PlayerPrefs.SetString("carName", this.PlayerVehicle.name);
		GamePlay.GameStart = true;
		ParkingTrigger.PlayerCar = this.PlayerVehicle;
		this.newvalue = new int[this._EnemyPosition.transform.childCount];
		// The markers are hidden; they only supply positions and rotations.
		for (int i = 0; i < this._EnemyPosition.transform.childCount; i++)
		{
			this.newvalue[i] = 100;
			this._EnemyPosition.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
		}
		this.currentlevel = PlayerPrefs.GetInt("CurrentLevel");
		// levelPath holds marker indices in visiting order, and entry 0 is where the car starts.
		this.parkingArea = new GameObject[this.trollyData.levelPath[this.currentlevel - 1].Length];
		for (int j = 0; j < this.trollyData.levelPath[this.currentlevel - 1].Length; j++)
		{
			// playerPlaced starts false, so only the first path entry places the car, and each
			// later entry j adds one hidden target at slot j - 1.
			if (!this.playerPlaced)
			{
				this.playerPlaced = true;
				this.PlayerVehicle.transform.rotation = this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.rotation;
				this.PlayerVehicle.transform.position = this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.position;
			}
			else
			{
				// When LoadType is not 0, odd path entries (even slots) become loads; LoadType 2
				// still uses a plain Enemy_[0] area where levelModeMix is 0. Example: a 5-entry
				// path with LoadType 1 gives load, area, load, area in slots 0 to 3.
				if (j % 2 == 1 && this.trollyData.LoadType[this.CarNumber - 1] != 0)
				{
					if (this.trollyData.LoadType[this.CarNumber - 1] == 2 && this.trollyData.levelModeMix[this.currentlevel - 1][j] == 0)
					{
						GameObject area = UnityEngine.Object.Instantiate(this.Enemy_[0], this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.position, this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.rotation) as GameObject;
						area.transform.parent = this.EnemyContainer.transform;
						area.SetActive(false);
						this.parkingArea[this.parkingAreaAdded] = area;
					}
					else
					{
						GameObject area = UnityEngine.Object.Instantiate(this.trollyData.modeTwoLoad[this.CarNumber - 1][this.trollyData.Trolly[this.currentlevel - 1][j]], this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.position, this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.rotation) as GameObject;
						area.transform.parent = this.EnemyContainer.transform;
						this.parkingArea[this.parkingAreaAdded] = area;
						area.SetActive(false);
					}
				}
				else
				{
					GameObject area = UnityEngine.Object.Instantiate(this.Enemy_[0], this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.position, this._EnemyPosition.transform.GetChild(this.trollyData.levelPath[this.currentlevel - 1][j]).transform.rotation) as GameObject;
					area.transform.parent = this.EnemyContainer.transform;
					area.SetActive(false);
					this.parkingArea[this.parkingAreaAdded] = area;
				}
				this.parkingAreaAdded++;
			}
		}
	}
	/// <summary>
	/// Redraws by recursion until the index is not yet in newvalue and not above this level's
	/// playerPostion limit, then stores it at newvalue[nextValue]; oldValue keeps a copy taken
	/// before the store. Example: on level 2 the limit is 21, so a draw of 22 or a repeat is drawn
	/// again.
	/// </summary>
	private void _RandomNumber()
	{
		this.randomNumber = UnityEngine.Random.Range(0, this._EnemyPosition.transform.childCount);
		this.oldValue = new int[this.newvalue.Length];
		this.newValue = true;
		for (int i = 0; i < this.newvalue.Length; i++)
		{
			this.oldValue[i] = this.newvalue[i];
			if (this.randomNumber == this.newvalue[i] || this.randomNumber > this.playerPostion[this.currentlevel - 1])
			{
				this.newValue = false;
			}
		}
		if (this.newValue)
		{
			this.newvalue[this.nextValue] = this.randomNumber;
			this.nextValue++;
		}
		else
		{
			this._RandomNumber();
		}
	}
	/// <summary>
	/// Each HUD name must belong to an active object in the scene, since GameObject.Find skips
	/// inactive ones.
	/// </summary>
	public void loadGameAssets()
	{
		timer.currentLevel = this.currentlevel;
		// Example: car 1 on level 1 gets 18 + 50 + 10 = 78; car 3 on level 5 gets 320 + 20 + 10 =
		// 350.
		timer.timeLeft = this.levelTimer[this.CarNumber - 1, this.currentlevel - 1] + this.extraTime[this.CarNumber - 1, this.currentlevel - 1] + 10;
		this.CollisionSprite = GameObject.Find("CollisionSprite").GetComponent<Image>();
		this.CollisionSprite.enabled = false;
		this.life = 3;
		this.fps = GameObject.Find("FPS").GetComponent<Text>();
		this.fps.gameObject.SetActive(true);
		this.PText = GameObject.Find("P_txt").GetComponent<Text>();
		this.PText.resizeTextMaxSize = 12;
		this.parking_txt = GameObject.Find("parking_txt").GetComponent<Text>();
		this.parking_txt.resizeTextMaxSize = 12;
		this.Coin_txt = GameObject.Find("coin_txt").GetComponent<Text>();
		this.Coin_txt.resizeTextMaxSize = 12;
		this.Distance_Text = GameObject.Find("Distance_mesh").GetComponent<Text>();
		this.Distance_Text.resizeTextForBestFit = true;
		this.Distance_Text.resizeTextMaxSize = 12;
		this.Distance_Text.horizontalOverflow = HorizontalWrapMode.Overflow;
		this.updateStatus();
	}
	/// <summary>
	/// Resumes time and restores lastUi; here only 9 is expanded into panels 5 and 9, and any other
	/// value shows that single index.
	/// </summary>
	public void warning_cancel()
	{
		Time.timeScale = 1f;
		RandomAd.AdLoaded = false;
		if (this.lastUi == 9)
		{
			this.tempObj = new int[]
			{
				5,
				9
			};
			this.SetActiveItem(this.tempObj);
		}
		else
		{
			this.tempObj = new int[]
			{
				this.lastUi
			};
			this.SetActiveItem(this.tempObj);
		}
	}
	/// <summary>
	/// Like Retry, Level and Menu, it restores timeScale before loading, so the next scene does not
	/// start paused.
	/// </summary>
	public void Quit_app()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("LevelSelection");
	}
	/// <summary>
	/// Detaches any trolly, counts the stop, pays 100 coins and shows the next target; on the last
	/// stop it returns early, leaving ParkingAreaLeft at 0 for LeveComplete.
	/// </summary>
	public void enemyDown()
	{
		if (GamePlay.trollyAttached)
		{
			this.ditachTrolly();
		}
		GamePlay.ParkingAreaLeft--;
		this.totalParked++;
		this.coinCollect();
		if (GamePlay.ParkingAreaLeft == 0)
		{
			return;
		}
		this.parkingArea[this.totalParking - GamePlay.ParkingAreaLeft].SetActive(true);
		// Resets ParkingTrigger.parked for the newly shown target.
		ParkingTrigger.parked = false;
		this.updateStatus();
	}
	/// <summary>
	/// Works by route index: an odd index spawns the car's modeOneLoad prefab picked by
	/// Trolly[level][index] as a child of the car at zero offset, and an even index pays 100 coins
	/// and destroys that load. Example: index 1 loads, index 2 unloads.
	/// </summary>
	public void carLoad()
	{
		if ((this.totalParking - GamePlay.ParkingAreaLeft) % 2 != 0)
		{
			this.carload = (UnityEngine.Object.Instantiate(this.trollyData.modeOneLoad[this.CarNumber - 1][this.trollyData.Trolly[this.currentlevel - 1][this.totalParking - GamePlay.ParkingAreaLeft]]) as GameObject);
			this.carload.transform.parent = this.PlayerVehicle.transform;
			this.carload.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.carload.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			this.trollyData.totalObjects = this.carload.transform.childCount;
			this.trollyData.objContainer = this.carload;
		}
		else
		{
			this.coinCollect();
			UnityEngine.Debug.Log("Coin");
			UnityEngine.Object.Destroy(this.carload);
			this.trollyData.totalObjects = 0;
			this.trollyData.totalObjectsLeft = 0;
		}
	}
	/// <summary>
	/// Takes one life but never goes below 0, flashes CollisionSprite for 1.5 s of scaled time,
	/// then offers panel 11 when no lives are left and at least 100 coins are saved, or fails the
	/// level otherwise.
	/// </summary>
	public IEnumerator collisioneffect()
	{
		if (this.life > 0)
		{
			this.life--;
		}
		this.updateStatus();
		this.CollisionSprite.enabled = true;
		yield return new WaitForSeconds(1.5f);
		this.CollisionSprite.enabled = false;
		if (this.life <= 0 && PlayerPrefs.GetInt("Coin") >= 100)
		{
			this.tempObj = new int[]
			{
				11
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 11;
		}
		else if (this.life <= 0)
		{
			this.levelFailed();
		}
	}
	/// <summary>
	/// Buys one life for 100 coins, or fails the level if coins are short; it is refused once the
	/// run is over or the failure panel (1) is showing.
	/// </summary>
	public void getMoreLife()
	{
		if (!GamePlay.GameStart || this.lastUi == 1)
		{
			return;
		}
		this.PlayerVehicle.GetComponent<Rigidbody>().drag = 0.05f;
		if (PlayerPrefs.GetInt("Coin") >= 100)
		{
			this.life++;
			PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - 100);
			this.updateStatus();
			this.tempObj = new int[]
			{
				5,
				9
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 9;
		}
		else
		{
			this.levelFailed();
		}
	}
	public void cancelMoreLife()
	{
		this.levelFailed();
	}
	/// <summary>
	/// Offers the more-time panel (12) only when 100 coins are available; otherwise time is up at
	/// once.
	/// </summary>
	public void getMoreTimePanel()
	{
		if (PlayerPrefs.GetInt("Coin") >= 100)
		{
			this.tempObj = new int[]
			{
				12
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 12;
		}
		else
		{
			this.Timeup();
		}
	}
	/// <summary>
	/// Adds 20 to timer.timeLeft for 100 coins, or falls back to Timeup if coins are short.
	/// </summary>
	public void getMoreTime()
	{
		if (!GamePlay.GameStart)
		{
			return;
		}
		this.PlayerVehicle.GetComponent<Rigidbody>().drag = 0.05f;
		if (PlayerPrefs.GetInt("Coin") >= 100)
		{
			timer.timeLeft += 20f;
			PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - 100);
			this.updateStatus();
			this.tempObj = new int[]
			{
				5,
				9
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 9;
		}
		else
		{
			this.Timeup();
		}
	}
	public void cancelMoreTime()
	{
		this.Timeup();
	}
	/// <summary>
	/// Hides every panel, then shows those whose index is listed. Example: [5, 9] leaves only UI[5]
	/// and UI[9] active; indices outside UI match nothing.
	/// </summary>
	public void SetActiveItem(int[] obj)
	{
		for (int i = 0; i < this.UI.Length; i++)
		{
			if (this.UI[i])
			{
				this.UI[i].SetActive(false);
			}
			for (int j = 0; j < obj.Length; j++)
			{
				if (obj[j] == i)
				{
					this.UI[i].SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// Destroys every object except the one at index carN (0-based), so carN 1 keeps obj[1].
	/// </summary>
	public void DeleteUnusedItem(GameObject[] obj, int carN)
	{
		int index = 0;
		foreach (GameObject item in obj)
		{
			if (index != carN)
			{
				UnityEngine.Object.Destroy(item);
			}
			index++;
		}
	}
	/// <summary>
	/// Shows an interstitial, freezes time and opens the pause panel (3); Escape reads lastUi 3 to
	/// keep time frozen when coming back.
	/// </summary>
	public void Pause()
	{
		this.Ad.ShowInterstitial();
		RandomAd.AdLoaded = false;
		UnityEngine.Debug.Log("Pause");
		Time.timeScale = 0f;
		this.tempObj = new int[]
		{
			3
		};
		this.SetActiveItem(this.tempObj);
		this.lastUi = 3;
	}
	/// <summary>
	/// Returns to the play panels and requests a new interstitial.
	/// </summary>
	public void Resume()
	{
		Time.timeScale = 1f;
		this.tempObj = new int[]
		{
			5,
			9
		};
		this.SetActiveItem(this.tempObj);
		this.lastUi = 9;
		this.Ad.RequestInterstitial();
	}
	/// <summary>
	/// Saves the next level number and reloads this scene, so Initializ reads the new CurrentLevel.
	/// </summary>
	public void Next()
	{
		UnityEngine.Debug.Log("Next");
		PlayerPrefs.SetInt("CurrentLevel", this.currentlevel + 1);
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void Retry()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevelName);
		UnityEngine.Debug.Log("Retry");
	}
	public void Level()
	{
		UnityEngine.Debug.Log("Level");
		Time.timeScale = 1f;
		Application.LoadLevel("LevelSelection");
	}
	public void Menu()
	{
		UnityEngine.Debug.Log("Menu");
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}
	/// <summary>
	/// Acts only when every route step is done and the run is still live; it stops the car with
	/// heavy drag.
	/// </summary>
	public void LeveComplete()
	{
		if (GamePlay.ParkingAreaLeft != 0)
		{
			return;
		}
		if (!GamePlay.GameStart)
		{
			return;
		}
		GamePlay.GameStart = false;
		this.PlayerVehicle.GetComponent<Rigidbody>().drag = 5f;
		// Unlocks further only when the highest playable level was just played and it is below 20.
		// Example: Car2Level 4 gives levelname 5, and finishing level 5 raises Car2Level to 5.
		if (this.levelname == this.currentlevel && this.currentlevel < 20)
		{
			if (this.CarNumber == 1)
			{
				PlayerPrefs.SetInt("Car1Level", PlayerPrefs.GetInt("Car1Level") + 1);
			}
			else if (this.CarNumber == 2)
			{
				PlayerPrefs.SetInt("Car2Level", PlayerPrefs.GetInt("Car2Level") + 1);
			}
			else if (this.CarNumber == 3)
			{
				PlayerPrefs.SetInt("Car3Level", PlayerPrefs.GetInt("Car3Level") + 1);
			}
			else
			{
				PlayerPrefs.SetInt("LevelCompleted", PlayerPrefs.GetInt("LevelCompleted") + 1);
			}
		}
		// Level 20 gets panel 2 instead of the usual completion panel 0.
		if (this.currentlevel == 20)
		{
			this.tempObj = new int[]
			{
				2
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 2;
		}
		else
		{
			this.tempObj = new int[]
			{
				0
			};
			this.SetActiveItem(this.tempObj);
			this.lastUi = 0;
		}
		this.saveScore(1);
		this.Ad.ShowInterstitial();
	}
	/// <summary>
	/// Every 5 s of scaled time, moves route entry 1 to the next marker in child order, restarting
	/// itself until postionNumber reaches the marker count.
	/// </summary>
	public IEnumerator checkPostion()
	{
		yield return new WaitForSeconds(5f);
		if (this.postionNumber < this._EnemyPosition.transform.childCount)
		{
			this.parkingArea[1].transform.position = this._EnemyPosition.transform.GetChild(this.postionNumber).transform.position;
			this.parkingArea[1].transform.rotation = this._EnemyPosition.transform.GetChild(this.postionNumber).transform.rotation;
			this.postionNumber++;
			base.StartCoroutine(this.checkPostion());
		}
	}
	/// <summary>
	/// Shows the time-out panel (4) and saves the reduced score (state 2).
	/// </summary>
	public void Timeup()
	{
		if (!GamePlay.GameStart)
		{
			return;
		}
		GamePlay.GameStart = false;
		this.tempObj = new int[]
		{
			4
		};
		this.lastUi = 4;
		this.SetActiveItem(this.tempObj);
		this.saveScore(2);
		this.Ad.ShowInterstitial();
	}
	/// <summary>
	/// Shows the failure panel (1); getMoreLife checks lastUi 1 and refuses purchases after this.
	/// </summary>
	public void levelFailed()
	{
		if (!GamePlay.GameStart)
		{
			return;
		}
		GamePlay.GameStart = false;
		this.tempObj = new int[]
		{
			1
		};
		this.lastUi = 1;
		this.SetActiveItem(this.tempObj);
		this.saveScore(2);
		this.Ad.ShowInterstitial();
	}
	/// <summary>
	/// State 1 adds 1000 per drop-off, 500 per life and 10 per whole unit of timer.timeLeft; state
	/// 2 counts drop-offs only; any other value keeps the previous levelscore. Example: 3
	/// drop-offs, 2 lives and 45.7 left give 3000 + 1000 + 450 = 4450, which is also added to
	/// TotalScore.
	/// </summary>
	public void saveScore(int gameState)
	{
		if (gameState == 1)
		{
			this.levelscore = this.totalParked * 1000 + this.life * 500 + (int)timer.timeLeft * 10;
		}
		else if (gameState == 2)
		{
			this.levelscore = this.totalParked * 1000;
		}
		Text score = GameObject.Find("score_txt").GetComponent<Text>();
		score.text = "Score : " + this.levelscore;
		score.resizeTextMaxSize = 15;
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + this.levelscore);
		base.StartCoroutine(this.showScore());
	}
	/// <summary>
	/// Freezes the car after 2 s, then swaps score_txt between time and score every 2 s without
	/// end; it starts with the time, since saveScore has just written the score.
	/// </summary>
	public IEnumerator showScore()
	{
		this.PlayerVehicle.GetComponent<Rigidbody>().drag = 5f;
		yield return new WaitForSeconds(2f);
		this.PlayerVehicle.GetComponent<Rigidbody>().isKinematic = true;
		Text score = GameObject.Find("score_txt").GetComponent<Text>();
		if (this.showTime)
		{
			score.text = "Score : " + this.levelscore;
		}
		if (!this.showTime)
		{
			score.text = "Time : " + (int)timer.timeLeft;
		}
		this.showTime = !this.showTime;
		base.StartCoroutine(this.showScore());
	}
}
