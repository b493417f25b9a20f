using UnityEngine;

/// <summary>
/// Turns the Sniper with the mouse: yaw from Mouse X, pitch from Mouse Y (positive looks up).
/// </summary>
public class MouseLockMap2 : MonoBehaviour {

	public float sensitivityX = 0.55f;
	public float sensitivityY = 0.55f;

	// Update is called once per frame
	void Update () {
		transform.Rotate (-Input.GetAxis ("Mouse Y") * sensitivityY, Input.GetAxis ("Mouse X") * sensitivityX, 0);
	}
}
