using UnityEngine;

/// <summary>
/// Has no behaviour; PlayerMovement finds enemies by the "Enemy" tag instead.
/// </summary>
public class Enemy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
