/*
 * Only the first collision with an object named "Car" or "Carrier" counts. It takes three seconds
 * off the shared game time and plays the hit sound at the sound volume if sound is on. hasHit then
 * blocks any further penalties.
 */
using UnityEngine;

public class DongtaiBody : MonoBehaviour {
   
	public AudioSource hitSound;
	bool hasHit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		if(!hasHit)
		{
			if(collision.gameObject.name=="Car" ||collision.gameObject.name=="Carrier" )
			{
                GameData.gameTime -= 3;
                if (GameData.isOnSound)
                {
                    hitSound.volume = GameData.soundValue;
                    hitSound.Play();
                }
				hasHit=true;
			}
		}
	}
}
