/*
 * Plays the assigned particle system whenever the Q key is pressed.
 */
using UnityEngine;

public class ParticleTest : MonoBehaviour {
	public ParticleSystem PS;

	void Start() {
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Q)) {
			PS.Play();
		}
	}
}
