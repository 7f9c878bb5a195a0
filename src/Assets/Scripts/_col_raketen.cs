/*
 * Drives a rocket through states held in go: 0 unplaced, 1 waiting for colour, 2 playing, 3 sound
 * spawned. It also destroys the rocket 6 seconds after it is placed.
 */
using UnityEngine;
using System;
using System.Globalization;

[System.Serializable]
public class _col_raketen : MonoBehaviour 
{
	private Color MyColor_enemy;	
	private int go = 0;
	
	private float alpha = 8f;
	
	float KillCounter = 0f;
	
	ParticleSystem.Particle[] particles = new ParticleSystem.Particle[10];
	
	public void Update()
	{
		
		// An object named "winningraketn" never leaves state 0, so it gets no colour, no timeout
		// and no sound.
		if(gameObject.name != "winningraketn"){
			if(go == 0){
				go = 1;
				transform.parent = GameObject.Find("_rockets").transform;
				// On the first frame the timer also advances below, so deltaTime is counted twice.
				KillCounter += Time.deltaTime;
			}
		}
		if(go != 0){
			KillCounter += Time.deltaTime;
			if(KillCounter > 6f){
				Destroy(gameObject);
			}
		}
		
		
		//Colorkode
		if(go == 1){if(float.Parse(transform.root.gameObject.name.Split(","[0])[1], NumberFormatInfo.InvariantInfo) < 99f){
				go = 2;
				
				
				MyColor_enemy.r = float.Parse(transform.root.gameObject.name.Split(","[0])[1], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.g = float.Parse(transform.root.gameObject.name.Split(","[0])[2], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.b = float.Parse(transform.root.gameObject.name.Split(","[0])[3], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.a = 1f;
				
				foreach(Transform t in transform){
					if(t.transform.name == "SubEmitterA"){
						((ParticleSystem)t.gameObject.GetComponent(typeof(ParticleSystem))).startColor = MyColor_enemy;
					}
				}
				((ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem))).Play();
			}}
		
		
		particleSystem.GetParticles(particles);
		// Once the playing system stops, the firework sound spawns once at the first particle's
		// last position.
		if(!((ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem))).isPlaying && go == 2){
			go = 3;
			
			Instantiate(Resources.Load("FireworkSound"), particles[0].position, Quaternion.Euler(0, 0, 0));
			
		}
	}
}
