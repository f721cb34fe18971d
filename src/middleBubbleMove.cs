/*
 * Controls a bubble whose colour is set by a bubbleColor message. If it falls fully below the
 * screen, it ends the game through GameControl. If touched, it reports score and combo, spawns
 * coloured ink, splash and shock-wave effects and two smaller bubbles, then destroys itself. Every
 * bubble destroys itself once the shared MainGame.inGame flag is false.
 */
using UnityEngine;

public class middleBubbleMove : MonoBehaviour {

	public GameObject shockWave;
	public GameObject littleBubbles;
	public GameObject inkParticle;
	public GameObject inkSplash;
	

	//Bubble Color Setting
	public Sprite[] spriteImage;

	/// <summary>
	/// Cutoff depth is the world y of the screen top plus half the bubble height; a top of 5 and a
	/// half-height of 0.5 put the cutoff at -5.5.
	/// </summary>
	private float screenHeight;
	private float bubbleHeight;

	/// <summary>
	/// Colour index set by bubbleColor; it stays 0 if that message never arrives.
	/// </summary>
	private int midBubbleSprNum;

	// Use this for initialization
	void Start () {
		Vector3 topRightCorner = new Vector3(Screen.width,Screen.height,0.0f);
		Vector3 edgeVector = Camera.main.ScreenToWorldPoint(topRightCorner);
		screenHeight = edgeVector.y;

		bubbleHeight = renderer.bounds.extents.y;
		screenHeight = screenHeight + (bubbleHeight);
	}

	private void bubbleColor(int bubbleSprNum) {
		midBubbleSprNum = bubbleSprNum;
		GetComponent<SpriteRenderer>().sprite = spriteImage[bubbleSprNum];
	}

	
	// Called at the fixed physics timestep
	void FixedUpdate () {
		if (MainGame.inGame==false) {
			Destroy(gameObject);
		}

		else if ((transform.position.y < (-screenHeight))) {
			// Cleared before gameOver is sent, so other bubbles destroy themselves instead of
			// reporting again.
			MainGame.inGame = false;

			GameObject gameControl = GameObject.Find("GameControl");
			gameControl.SendMessage("gameOver");
			Destroy(gameObject);

		}
	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.gameObject.tag == "mouseTouch") {
			GameObject gameControl = GameObject.Find ("GameControl");
			gameControl.SendMessage ("UpdateScore",1);

			gameControl.SendMessage("comboCheck",midBubbleSprNum);
			
			Vector3 particlePos = new Vector3(transform.position.x,transform.position.y,0.0f); GameObject parObject = (GameObject) Instantiate (inkParticle, particlePos, Quaternion.identity);
			parObject.SendMessage ("InkColor",midBubbleSprNum);
			Vector3 splashPos = new Vector3(transform.position.x,transform.position.y,0.0f); GameObject splashObject = (GameObject) Instantiate (inkSplash, splashPos, Quaternion.identity);
			splashObject.SendMessage ("InkSplashColor",midBubbleSprNum);
			Vector3 shockWavePos = new Vector3(transform.position.x,transform.position.y,0.0f); GameObject shockWaveObject = (GameObject) Instantiate (shockWave, shockWavePos, Quaternion.identity);
			shockWaveObject.SendMessage ("shockSplashColor",midBubbleSprNum);

			Destroy(other.gameObject);
			Destroy(gameObject);

			// Destroy is deferred until after the current update loop, so transform is still
			// readable below.
			for (int i = 0; i < 2; i++) {
				float xPos = Random.Range(-0.5f,0.5f);
				float yPos = Random.Range(-0.5f,0.5f);
				Vector3 Pos = new Vector3(transform.position.x + xPos,transform.position.y + yPos,0.0f);
				GameObject bubbleObject = (GameObject) Instantiate (littleBubbles, Pos, Quaternion.identity);
				// Integer Range excludes its maximum, so x speed is a whole number from -5 to 4
				// and y speed from 1 to 3.
				float forceX = Random.Range(-5,5);
				float forceY = Random.Range(1,4);
				bubbleObject.rigidbody2D.velocity = new Vector2(forceX,forceY);
				bubbleObject.SendMessage("bubbleColor",midBubbleSprNum);
			
			
			}
		}
	}
	
}
