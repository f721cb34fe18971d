/*
 * Controls one rising bubble. bubbleColor sets its sprite and colour index. A tap trailer touching
 * it scores, spawns tinted effects and destroys both objects. Falling below the screen ends the
 * round through the GameControl object.
 */
using UnityEngine;

public class littleBubbleMove : MonoBehaviour
{
	public GameObject shockWave;
	public GameObject inkParticle;
	public GameObject inkSplash;
	public Sprite[] spriteImage;
	private float screenHeight;
	private float bubbleHeight;
	private int litBubbleSprNum;

	// Use this for initialization
	void Start ()
	{
		Vector3 topRightCorner = new Vector3 (Screen.width, Screen.height, 0);
		Vector3 edgeVector = Camera.main.ScreenToWorldPoint (topRightCorner);
		screenHeight = edgeVector.y;
		bubbleHeight = renderer.bounds.extents.y;
		// Adding half the bubble's height delays the check until the whole sprite is off-screen.
		screenHeight = screenHeight + bubbleHeight;
	}

	/// <summary>
	/// The index must be valid for spriteImage. It is also the colour index passed on to scoring
	/// and the effects.
	/// </summary>
	void bubbleColor (int bubbleSprNum)
	{
		litBubbleSprNum = bubbleSprNum;
		GetComponent<SpriteRenderer>().sprite = spriteImage[bubbleSprNum];
	}

	//destroy after it passes bottom
	void FixedUpdate ()
	{
		// Once any bubble ends the round, every other bubble removes itself on its next physics
		// step.
		if(MainGame.inGame == false) {
			Destroy (gameObject);
		}
		else if(transform.position.y < -screenHeight) {
			// The flag is cleared before gameOver is sent, so bubbles checked later take the first
			// branch and do not send it again.
			MainGame.inGame = false;
			GameObject gameControl = GameObject.Find("GameControl");
			gameControl.SendMessage ("gameOver");
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "mouseTouch") { //clicked
			GameObject gameControl = GameObject.Find("GameControl");
			// The point is sent before comboCheck, so a combo bonus adds to this pop's single
			// point.
			gameControl.SendMessage ("UpdateScore", 1);
			gameControl.SendMessage ("comboCheck", litBubbleSprNum);
			Vector3 inkPos = new Vector3(transform.position.x, transform.position.y, 0);
			GameObject inkGameObj = (GameObject) Instantiate (inkParticle, inkPos, Quaternion.identity);
			// Each spawned effect is tinted by a message named after one of its methods, with the
			// same colour index.
			inkGameObj.SendMessage ("InkColor",	litBubbleSprNum);
			Vector3 splashPos = new Vector3(transform.position.x, transform.position.y, 0);
			GameObject splashGameObj = (GameObject) Instantiate(inkSplash, splashPos, Quaternion.identity);
			splashGameObj.SendMessage("InkSplashColor",
			litBubbleSprNum);
			Vector3 shockWavePos = new Vector3(transform.position.x, transform.position.y, 0);
			GameObject shockWaveGameObj = (GameObject) Instantiate(shockWave, shockWavePos, Quaternion.identity);
			shockWaveGameObj.SendMessage("shockSplashColor",
				litBubbleSprNum); 
			// The trailer is used up together with the bubble it popped.
			Destroy (other.gameObject);
			Destroy (gameObject);
		}
	}
}
