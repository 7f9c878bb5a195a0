/*
 * Holds the player's name, Guest by default, and asks the page's script to call
 * OnKongregateAPILoaded on this object; that reply sets the name and requests scores.
 */
using UnityEngine;

[System.Serializable]
public class PlayerName : MonoBehaviour
{
	[System.NonSerialized]
	public static string Name = "Guest";

	public void Awake()
	{
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('" + gameObject.name + "', 'OnKongregateAPILoaded'); };");
	}

	public void OnKongregateAPILoaded(string userInfoString)
	{
		string[] userInfo = userInfoString.Split("|"[0]);
		// A reply without '|' keeps Guest.
		if(userInfo.Length > 1){
			Name = userInfo[1];
			((XavierSC)GetComponent(typeof(XavierSC))).Pname = Name;
			HighScoresJava.GetDatas = 1;
		}
	}
}
