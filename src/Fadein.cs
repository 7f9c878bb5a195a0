/*
 * Fades a full-screen black overlay away on scene start, then back in once go becomes 2, setting
 * go to 1 when clear and 3 when opaque.
 */
using UnityEngine;

[System.Serializable]
public class Fadein : MonoBehaviour
{
	public Texture grau;
	float fader = 1.1f;

void Start ()
{
go = 0;
}

void OnGUI ()
{
	
	GUI.depth = -50;
	GUI.color = new Color(0,0,0, fader);
	GUI.DrawTexture(new Rect(-111,-111,9999,9999), grau, ScaleMode.StretchToFill, true, 0);
}
	
[System.NonSerialized]
public static int go = 0;
void Update ()
{
if (go == 0)
		fader -= Time.deltaTime *1;	
if (go == 2)
		fader += Time.deltaTime *1;

if(fader <= 0)
	{
	fader = 0;
	go = 1;
	}

if (fader >= 1.1f)
		go = 3;
}

}
