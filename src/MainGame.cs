/*
 * Runs one round of the bubble-tapping game. It launches bubbles upward from below the screen on a
 * timer and turns each tap into a short-lived trailer object. It also keeps the score and a count
 * of same-colour pops. Popped bubbles report back through the UpdateScore and comboCheck messages.
 * A bubble that falls off the bottom clears the static inGame flag, which stops spawning, and then
 * calls gameOver, which shows ads and the results canvas and saves the best score. reStartGame
 * reloads the scene, so instance state starts fresh.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MainGame : MonoBehaviour
{

	/// <summary>
	/// Static, so it survives a scene reload and is shared with every bubble.
	/// </summary>
	public static bool inGame = true;
	public GameObject comboObj;
	public GameObject combo4xObj;
	public GameObject comboBigParticle;
	public AudioClip gameOverSound;
	public AudioClip comboSound;
	public AudioClip combo4xSound;
	public GameObject gameOverCanvas;
	public Text scoreText;
	public Text finalScoreText;
	public Text bestScoreText;
	public GameObject playButton;
	public GameObject bubbleObj;
	public float bubbleWaitTime;
	public GameObject mouseTrailer;
	private int score;
	private float maxHeight;
	private float bubbleHeight; 
	public BannerView bannerView;
	public InterstitialAd interstitial;

	private int comboScore;
	/// <summary>
	/// Starts at -1, so the first pop never counts as a repeat.
	/// </summary>
	private int bubbleColorOld = -1;


	void Start ()
	{
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		//This is ad cahing. It need to be called every game restart...
		//When caching fail ad won't be displayed...
		AdBuddizBinding.CacheAds ();

		//admob interstitial ad request
		interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
		AdRequest interAdRequest = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (interAdRequest);

		// score is still 0 here, so this only writes "0" into the score text.
		UpdateScore(score);
		Vector3 topRightCorner = new Vector3 (Screen.width, Screen.height, 0);
		Vector3 edgeVector = Camera.main.ScreenToWorldPoint (topRightCorner);
		bubbleHeight = bubbleObj.renderer.bounds.extents.y;
		// Bubbles spawn at -maxHeight, fully below the bottom edge of a camera centred on y zero.
		maxHeight = edgeVector.y + bubbleHeight;
		StartCoroutine(SpawnBubbles());
		gameOverCanvas.SetActive (false);
	}

	//fullScreen touch control
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}

		//screenTouch Control
		if(Input.GetMouseButtonDown(0) && inGame == true) {
			float mousePosX = Input.mousePosition.x;
			float mousePosY = Input.mousePosition.y;
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(mousePosX, mousePosY, 0.0f));
			Vector3 mouseTrailerPos = new Vector3(mousePos.x, mousePos.y, 0.0f);
			GameObject mouseTrailerGameObj = (GameObject) Instantiate(mouseTrailer, mouseTrailerPos, Quaternion.identity);
			// A bubble treats a collider tagged mouseTouch as a tap, and the 0.3 second lifetime
			// clears trailers that hit nothing.
			Destroy(mouseTrailerGameObj, 0.3f);
		}
	}
		
	public IEnumerator SpawnBubbles()
	{	
		// inGame is checked only after each wait, so one more bubble can appear after the round
		// ends.
		while(inGame == true) {
			float bubbleXpos = 0;
			Vector3 spawnPosition = new Vector3 (bubbleXpos, -maxHeight, 0);
			Quaternion spawnRotation = Quaternion.identity;
			GameObject bubbleGameObj = (GameObject) Instantiate(bubbleObj, spawnPosition, spawnRotation);
			// The integer Range excludes its maximum, so the sideways speed is -2, -1, 0 or 1 and
			// the upward speed is 6 or 7.
			float forceX = Random.Range(-2, 2);
			float forceY = Random.Range(6, 8);
			bubbleGameObj.rigidbody2D.velocity = new Vector2(forceX, forceY);
			yield return new WaitForSeconds(bubbleWaitTime);
		}
	}

	public void gameOver ()
	{
		bannerView = new BannerView ("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);

		bannerView.Show ();

		//ad buddiz interstitial ad request
		int rnd = UnityEngine.Random.Range (1, 8);
		// rnd runs from 1 to 7, so each ad type is shown in about one game over in seven.
		if (rnd == 1 && AdBuddizBinding.IsReadyToShowAd()){
			AdBuddizBinding.ShowAd ();
		}
		if (rnd == 2) {
			interstitial.Show ();
		}

		//GameOver Sound
		audio.Stop ();
		audio.PlayOneShot (gameOverSound);

		//gameOver Canvas
		finalScoreText.text = score.ToString();
		// This returns 0 when no best score is saved yet.
		int bestScoreNumber = PlayerPrefs.GetInt ("hiScore");
		if (score > bestScoreNumber) {
			bestScoreNumber = score;
			PlayerPrefs.SetInt ("hiScore", bestScoreNumber);
		}
		bestScoreText.text = bestScoreNumber.ToString();
		gameOverCanvas.SetActive (true);
	}

	public void reStartGame ()
	{
		// A new banner is created on every game over and a new interstitial on every start, so both
		// are released before the reload.
		bannerView.Destroy ();
		interstitial.Destroy ();
		// The static flag would otherwise stay false after the reload and no bubbles would spawn.
		inGame = true;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void UpdateScore (int newScore)
	{
		score += newScore;
		scoreText.text = score.ToString ();
	}

	public void comboCheck (int bubbleColorNum)
	{
		// comboScore counts repeats after the first pop of a colour. Seven pops of the same colour
		// bring it to 6.
		if(bubbleColorNum == bubbleColorOld)
		{	
			comboScore += 1;
		}
		else
		{
			bubbleColorOld = bubbleColorNum;
			comboScore = 0;
		}

		if(comboScore == 6)
		{
			Vector3 comboPos = new Vector3(0,0,0);
			Instantiate(comboObj, comboPos, Quaternion.identity);
			audio.PlayOneShot(comboSound);
			UpdateScore(6);
		}
		// On the fourteenth same-colour pop, comboScore is 13. Resetting it to -1 makes the next
		// pop count as 0, which restarts the cycle.
		if(comboScore == 13) 
		{
			Vector3 comboPos = new Vector3(0,0,0);
			Instantiate(combo4xObj, comboPos, Quaternion.identity);
			Instantiate(comboBigParticle, comboPos, Quaternion.identity);
			audio.PlayOneShot(combo4xSound);
			comboScore = -1;
			UpdateScore(12);
		}
	}

	public void moreGames ()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
	}
	
	public void rateGame ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.TabColorBubbles");
	}
}
