/*
 * Controls a bubble that picks a random colour in Awake. If it drops fully below the screen after
 * a three-second grace period, it ends the game through GameControl. If touched, it reports score
 * and combo, spawns coloured ink, splash and shock-wave effects and two further bubbles tinted
 * through bubbleColor, then destroys itself. It shares the static MainGame.inGame flag with the
 * other bubbles.
 */
using UnityEngine;

public class moveBubble : MonoBehaviour {
	
	//Bubble Color Setting
	public Sprite[] spriteImage;

	public GameObject inkParticle;
	public GameObject middleBubbles;
	public GameObject inkSplash;
	public GameObject shockWave;

	private float screenHeight;

	private float bubbleHeight;

	private int bubbleSprNum;

	/// <summary>
	/// Stays false for the first three seconds after Start, so a bubble below the cutoff cannot end
	/// the game yet.
	/// </summary>
	private bool bubbleDie;

	// Use this for initialization
	void Awake () {
		// Integer Range excludes its maximum, so the index runs from 0 to Length - 1; spriteImage
		// must be non-empty.
		bubbleSprNum = Random.Range(0,spriteImage.Length);
		GetComponent<SpriteRenderer>().sprite = spriteImage[bubbleSprNum];


	
	}

	void Start () {
		//화면 세로의 길이 (월드 좌표)
		Vector3 topRightCorner = new Vector3(Screen.width,Screen.height,0.0f);
		Vector3 edgeVector = Camera.main.ScreenToWorldPoint(topRightCorner);
		screenHeight = edgeVector.y;
		
		//공 크기 측정
		bubbleHeight = renderer.bounds.extents.y;
		
		//공이 화면 높이의 아래로 사라지면 삭제
		screenHeight = screenHeight + (bubbleHeight);

		// Three seconds after Start, setBubbleDie arms the game-over check.
		Invoke ("setBubbleDie",3.0f);

	}

	private void setBubbleDie(){
		bubbleDie = true;
	}


	// Called at the fixed physics timestep
	void FixedUpdate () {
		if (MainGame.inGame==false) {
			Destroy(gameObject);
		}

		else if ((transform.position.y < (-screenHeight)) && bubbleDie) {
			// Cleared before gameOver is sent, so other bubbles destroy themselves rather than
			// report again.
			MainGame.inGame = false;

			GameObject gameControl = GameObject.Find("GameControl");
			gameControl.SendMessage("gameOver");
			
			Destroy(gameObject);
		}

	}

	void OnTriggerEnter2D(Collider2D other){

			if (other.gameObject.tag == "mouseTouch") {

				GameObject gameControl = GameObject.Find ("GameControl");
				gameControl.SendMessage ("UpdateScore", 1);
		
			
				gameControl.SendMessage("comboCheck",bubbleSprNum);
			
				Destroy (other.gameObject);

				Vector3 particlePos = new Vector3 (transform.position.x, transform.position.y, 0.0f);
				GameObject parObject = (GameObject)Instantiate (inkParticle, particlePos, Quaternion.identity);
				parObject.SendMessage ("InkColor", bubbleSprNum);
				Vector3 splashPos = new Vector3 (transform.position.x, transform.position.y, 0.0f);
				GameObject splashObject = (GameObject)Instantiate (inkSplash, splashPos, Quaternion.identity);
				splashObject.SendMessage ("InkSplashColor", bubbleSprNum);
				Vector3 shockWavePos = new Vector3 (transform.position.x, transform.position.y, 0.0f);
				GameObject shockWaveObject = (GameObject)Instantiate (shockWave, shockWavePos, Quaternion.identity);
				shockWaveObject.SendMessage ("shockSplashColor", bubbleSprNum);

			
				for (int i=0; i<2; i++) {
					float xPos = Random.Range (-0.5f, 0.5f);
					float yPos = Random.Range (-0.5f, 0.5f);
					Vector3 Pos = new Vector3 (transform.position.x + xPos, transform.position.y + yPos, 0.0f);
					GameObject bubbleObject = (GameObject)Instantiate (middleBubbles, Pos, Quaternion.identity);
					// x speed is a whole number from -5 to 4, y speed from 1 to 3.
					float forceX = Random.Range (-5, 5);
					float forceY = Random.Range (1, 4);
					bubbleObject.rigidbody2D.velocity = new Vector2 (forceX, forceY);
					bubbleObject.SendMessage ("bubbleColor", bubbleSprNum);
				}

				Destroy (gameObject);

			}
	}
	
}
