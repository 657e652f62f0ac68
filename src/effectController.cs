using UnityEngine;

/// <summary>
/// Sits on effectSource and plays the game's sound effects through its AudioSource.
/// </summary>
public class effectController : MonoBehaviour {

	public AudioClip popClip;

	public void playPopInst(){
		GetComponent<AudioSource>().PlayOneShot(popClip);
	}
}
