using UnityEngine;

/// <summary>
/// The rifle: its zoom state and the damage of a shot, enough to kill with one.
/// </summary>
public class Gun : MonoBehaviour {

	public bool Zooming = false;
	public int Damage = 100;
}
