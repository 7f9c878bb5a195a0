/*
 * Shows the Player1 rigidbody's speed, its velocity magnitude, in this object's GUIText every
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiSpeed : MonoBehaviour
{
	private Rigidbody MainCam;

	public virtual void Awake()
	{
		MainCam = GameObject.Find("Player1").GetComponent<Rigidbody>();
	}

	public virtual void Update()
	{
		GetComponent<GUIText>().text = MainCam.velocity.magnitude.ToString();
	}

	public virtual void Main()
	{
	}
}
