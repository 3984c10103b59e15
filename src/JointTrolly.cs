/*
 * When a trolly-tagged collider enters, hides that collider and this object, then hands the
 * collider's parent to GamePlay.connectTrolly.
 */
using System;
using UnityEngine;

public class JointTrolly : MonoBehaviour
{
	private GamePlay gamePlay;
	private void Start()
	{
	}
	private void Update()
	{
	}
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "trolly")
		{
			this.gamePlay = (GamePlay)UnityEngine.Object.FindObjectOfType(typeof(GamePlay));
			collider.gameObject.SetActive(false);
			base.transform.gameObject.SetActive(false);
			this.gamePlay.connectTrolly(collider.gameObject.transform.parent.gameObject);
		}
	}
	public void abcd()
	{
	}
}
