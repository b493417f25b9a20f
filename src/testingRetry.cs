using UnityEngine;
using UnityEngine.SceneManagement;

public class testingRetry : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Reloads the mission scene.
    /// </summary>
    public void onRetry(){
        SceneManager.LoadScene("SnowMission");
    }
}
