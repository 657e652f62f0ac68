using UnityEngine;

/// <summary>
/// Drives a car. The values here are the resting ones that powerUps_ restores after an effect.
/// </summary>
public class CarController2D : MonoBehaviour {

	public float jumpForce = 12500;
	public float Acceleration = 160;
	public float standardEngineSoundLevel = 0.125f;

	// A frozen car's controller stops working until it is released.
	public void freezePlayer(){
		enabled = false;
	}
	public void unfreezePlayer(){
		enabled = true;
	}
}
