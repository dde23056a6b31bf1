/*
 * A MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class InsObject : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
