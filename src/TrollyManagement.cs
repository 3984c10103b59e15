using System;
using System.Collections;
using UnityEngine;

public class TrollyManagement : MonoBehaviour
{
	// Per car, the loads that carLoad puts on the car (load type 1) and the pickups that loadCar
	// places on odd path steps (a pickup area for load type 1, a trolly for load type 2); set by the scene.
	public GameObject[][] modeOneLoad;
	public GameObject[][] modeTwoLoad;
	[HideInInspector]
	public int[][] levelPath;
	[HideInInspector]
	public int[][] levelModeMix;
	[HideInInspector]
	public int[][] Trolly;
	[HideInInspector]
	public int[] LoadType;
	[HideInInspector]
	public Vector3[][] arrowDistance;
	[HideInInspector]
	public GameObject selectedTrolly;
	[HideInInspector]
	public int totalObjects;
	[HideInInspector]
	public int totalObjectsLeft;
	[HideInInspector]
	public GameObject objContainer;
	public void Start()
	{
		// Statics outlive a level load, so a trolly still attached when the last level ended is let go.
		GamePlay.trollyAttached = false;
		// Per level: the spawn point, then pickup and drop pairs, as children of _EnemyPosition.
		this.levelPath = new int[][]
		{
			new int[] { 10, 4, 12 },
			new int[] { 20, 1, 2 },
			new int[] { 17, 3, 11, 18, 1 },
			new int[] { 16, 6, 1, 2, 13 },
			new int[] { 13, 2, 7, 17, 1 },
			new int[] { 18, 3, 7, 20, 1 },
			new int[] { 18, 21, 12, 1, 7, 20, 4 },
			new int[] { 9, 13, 4, 17, 3, 21, 5 },
			new int[] { 3, 18, 20, 6, 11, 21, 2 },
			new int[] { 18, 1, 19, 6, 15, 13, 10 },
			new int[] { 14, 18, 21, 11, 9, 7, 5 },
			new int[] { 7, 2, 18, 9, 16, 15, 10 },
			new int[] { 14, 9, 19, 2, 3, 16, 13, 18, 12 },
			new int[] { 10, 4, 15, 13, 1, 2, 21, 5, 11 },
			new int[] { 11, 19, 15, 18, 14, 2, 16, 4, 7 },
			new int[] { 21, 2, 1, 9, 14, 18, 12, 17, 10 },
			new int[] { 11, 0, 14, 21, 5, 3, 15, 20, 16 },
			new int[] { 9, 4, 7, 12, 18, 15, 2, 16, 19 },
			new int[] { 12, 17, 8, 4, 13, 19, 20, 5, 10 },
			new int[] { 12, 7, 4, 2, 5, 19, 20, 10, 3 }
		};
		// Per path step: 1 puts a trolly on the step for a car of load type 2, 0 a plain area.
		this.levelModeMix = new int[][]
		{
			new int[] { 0, 1, 0 },
			new int[] { 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 0, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 0, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 0, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 0, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 0, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 1, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 0, 0 },
			new int[] { 0, 1, 0, 1, 0, 1, 0, 1, 0 }
		};
		// Per path step: which of the car's loads is used there.
		this.Trolly = new int[][]
		{
			new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0 },
			new int[] { 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
			new int[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 }
		};
		// Per car: 0 parks only, 1 carries cargo, 2 pulls a trolly.
		this.LoadType = new int[]
		{
			0, 0, 2, 1, 1, 2, 2
		};
		// Per car: where the arrow floats, without and with a trolly attached.
		this.arrowDistance = new Vector3[][]
		{
			new Vector3[] { new Vector3(0f, 3f, 2f), new Vector3(0f, 3f, 4f) },
			new Vector3[] { new Vector3(0f, 3f, 2f), new Vector3(0f, 3f, 4f) },
			new Vector3[] { new Vector3(0f, 3f, 4f), new Vector3(0f, 3f, 8f) },
			new Vector3[] { new Vector3(0f, 3f, 3f), new Vector3(0f, 3f, 6f) },
			new Vector3[] { new Vector3(0f, 3f, 3f), new Vector3(0f, 3f, 6f) },
			new Vector3[] { new Vector3(0f, 3f, 4f), new Vector3(0f, 3f, 8f) },
			new Vector3[] { new Vector3(0f, 3f, 4f), new Vector3(0f, 3f, 8f) }
		};
	}
	public IEnumerator hidingTrolly()
	{
		GameObject trolly = this.selectedTrolly;
		yield return new WaitForSeconds(1f);
		trolly.SetActive(false);
	}
}
