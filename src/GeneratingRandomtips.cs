using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one tip from the array, picked at random on start.
/// </summary>
public class GeneratingRandomtips : MonoBehaviour {

	public string[] tips;
	public Text info;
	// Use this for initialization
	void Start () {
		generateRandmTips();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void generateRandmTips(){
		// The int overload of Random.Range excludes the upper bound, so every index is valid; an
		// empty array has no valid index.
		info.text = tips [Random.Range (0, tips.Length)];
	}
}
