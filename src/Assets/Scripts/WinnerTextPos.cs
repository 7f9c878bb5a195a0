/*
 * Shows the match winner under the screen centre, with a shadow copy on WinnerGuiB.
 */
using UnityEngine;

[System.Serializable]
public class WinnerTextPos : MonoBehaviour 
{

	private XavierSC Xavier;

	private GameObject WinnerGuiB;

	public void Start()
	{
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		
		WinnerGuiB = GameObject.Find("WinnerGuiB");
	}
	
	public void Update()
	{
		
		// Takes field 4 of the comma-split MatchWinner, so the string needs at least five fields.
		guiText.text = Xavier.MatchWinner.Split(","[0])[4];
		guiText.pixelOffset = new Vector2(0, (-Screen.height/7) - 30);

		
		// The shadow sits 3 pixels right and 3 pixels lower, with the same text.
		WinnerGuiB.guiText.pixelOffset = new Vector2(3, (-Screen.height/7) - 30 - 3);
		WinnerGuiB.guiText.text = guiText.text;
		
	}
}
