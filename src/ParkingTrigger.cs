using System;
using UnityEngine;

public class ParkingTrigger : MonoBehaviour
{
	public static GameObject PlayerCar;
	public static bool parked;
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == ParkingTrigger.PlayerCar)
		{
			ParkingTrigger.parked = true;
			// The finished area is hidden, so the car cannot count it twice.
			base.gameObject.SetActive(false);
			GamePlay gamePlay = (GamePlay)UnityEngine.Object.FindObjectOfType(typeof(GamePlay));
			gamePlay.enemyDown();
			if (gamePlay.GetComponent<TrollyManagement>().LoadType[gamePlay.CarNumber - 1] == 1)
			{
				gamePlay.carLoad();
			}
			gamePlay.LeveComplete();
		}
	}
}
