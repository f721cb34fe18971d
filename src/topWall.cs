/*
 * On Start, moves the wall to the world y of the screen's top edge, at x 0.
 */
using UnityEngine;

public class topWall : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector3 topRightCorner = new Vector3(Screen.width,Screen.height,0.0f);
		Vector3 edgeVector = Camera.main.ScreenToWorldPoint(topRightCorner);
		float wallPos = edgeVector.y;
		this.transform.position = new Vector2(0.0f,wallPos);
	}

}
