/*
 * When KongDK_do is raised, submits KongDK once as the page's KillStreak statistic, then clears
 * it.
 */
using UnityEngine;

[System.Serializable]
public class KongAPI : MonoBehaviour
{
	[System.NonSerialized]
	public static int KongDK;
	[System.NonSerialized]
	public static int KongDK_do;

	public void Update()
	{
		if(KongDK_do == 1){
			Application.ExternalCall("kongregate.stats.submit", "KillStreak", KongDK);
			KongDK_do = 0;
		}
	}
}
