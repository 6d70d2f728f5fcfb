using UnityEngine;

public class CloudMovement : MonoBehaviour {

	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
