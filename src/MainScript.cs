using UnityEngine;

/// <summary>
/// Sits on MainObj and holds the scene's goals, cars, stock car models and the ball in play.
/// </summary>
public class MainScript : MonoBehaviour {

	public GameObject Kale_1;//blue goal
	public GameObject Kale_2;//red goal
	public GameObject Car_1;//blue car
	public GameObject Car_2;//red car
	public GameObject[] stockBlueCars;
	public GameObject activeTop;//ball in play
}
