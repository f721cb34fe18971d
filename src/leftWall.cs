/*
 * Moves this object to the negated x of the screen's top-right world corner, which is the left
 * edge when the camera is centred on x zero.
 */
using UnityEngine;

public class leftWall : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
	{
		Vector3 topRightCorner = new Vector3 (Screen.width, Screen.height, 0);
		Vector3 edgeVector = Camera.main.ScreenToWorldPoint(topRightCorner);
		float minRange = -edgeVector.x;
		transform.position = new Vector2 (minRange, 0);
	}
}
