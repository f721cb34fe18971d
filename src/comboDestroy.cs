using UnityEngine;

public class comboDestroy : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The combo label removes itself 0.9 seconds after it is created.
		Destroy (this.gameObject, 0.9f);
	}
}
