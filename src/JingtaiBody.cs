/*
 * Ends the game when an object named exactly Car or Carrier hits this body, playing a hit sound if
 * sound is enabled.
 */
using UnityEngine;

public class JingtaiBody : MonoBehaviour {
	public AudioSource hitSound;
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.name=="Car"||collision.gameObject.name=="Carrier"){
			GameData.isGameOver=true;
			if(GameData.isOnSound){
				hitSound.volume=GameData.soundValue;
				hitSound.Play();
			}			
		}
	}
}
