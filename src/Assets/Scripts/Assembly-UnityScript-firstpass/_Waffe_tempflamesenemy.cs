/*
 * Only holds a public colour and an int flag.
 */
using System;
using UnityEngine;

[Serializable]
public class _Waffe_tempflamesenemy : MonoBehaviour
{
	public Color ColorE;

	public int GOGO;

	public virtual void Main()
	{
	}
}
