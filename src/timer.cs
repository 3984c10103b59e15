using System;
using UnityEngine;

public class timer : MonoBehaviour
{
	public static int currentLevel;
	public static float timeLeft;
	private void Update()
	{
		// The clock runs while a level is played; when it reaches 0 the player is offered more time once.
		if (GamePlay.GameStart && timer.timeLeft > 0f)
		{
			timer.timeLeft -= Time.deltaTime;
			if (timer.timeLeft <= 0f)
			{
				timer.timeLeft = 0f;
				base.GetComponent<GamePlay>().getMoreTimePanel();
			}
		}
	}
}
