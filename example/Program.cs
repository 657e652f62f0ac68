// The start: does the engine's part for powerUps_. It builds the objects that the scene holds, runs
// the first frame, then reads one command a line from standard input and prints what changed.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Program {

	/// <summary>
	/// Sets the parent before the local position and scale, so both are taken relative to that
	/// parent.
	/// </summary>
	static GameObject Make(string name, Transform parent, Vector3 localPosition, Vector3 localScale){
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		go.transform.localScale = localScale;
		return go;
	}
	static GameObject Make(string name){
		return Make(name, null, Vector3.zero, Vector3.one);
	}
	/// <summary>
	/// Gives the car a CarController2D and two marker children, carPowerUp and carPowerDown, each
	/// holding an inactive fx object; Shows below and the tests read whether those fx objects are
	/// active.
	/// </summary>
	static GameObject MakeCar(string name, Vector3 localScale){
		GameObject car = Make(name, null, Vector3.zero, localScale);
		car.AddComponent<CarController2D>();
		foreach(string marker in new string[] { "carPowerUp", "carPowerDown" }){
			GameObject fx = Make("fx", Make(marker, car.transform, Vector3.zero, Vector3.one).transform, Vector3.zero, Vector3.one);
			fx.SetActive(false);
		}
		return car;
	}

	/// <summary>
	/// Builds the scene in a fresh world and runs its first frame, as the engine does when the
	/// scene loads.
	/// </summary>
	public static powerUps_ BuildScene(){
		// Clears the objects, coroutines, PlayerPrefs and clock left by an earlier scene, so each
		// build starts at time 0.
		Engine.NewWorld();
		MainScript m = Make("MainObj").AddComponent<MainScript>();
		// Two stock cars at scales 1 and 1.5; the tests read cached sizes by these indices, for
		// example a normal size of 1.5 at index 1.
		m.stockBlueCars = new GameObject[] { Make("stockBlueCar_0"), Make("stockBlueCar_1", null, Vector3.zero, Vector3.one * 1.5f) };
		// Map 0's resting spots and scales; Kale_2 is mirrored.
		m.Kale_1 = Make("Kale_1", null, new Vector3(-25.69f, 2.38f, 10f), Vector3.one * 17.30282f);
		m.Kale_2 = Make("Kale_2", null, new Vector3(25.69f, 2.38f, 10f), new Vector3(-17.30282f, 17.30282f, 17.30282f));
		foreach(string part in new string[] { "BlueonlyPota_", "BlueonlyPota_outparts_" }){
			Make(part, m.Kale_1.transform, Vector3.zero, Vector3.one);
		}
		foreach(string part in new string[] { "RedonlyPota_", "RedonlyPota_outparts_" }){
			Make(part, m.Kale_2.transform, Vector3.zero, Vector3.one);
		}
		m.Car_1 = MakeCar("Car_1", Vector3.one);
		m.Car_2 = MakeCar("Car_2", new Vector3(-1f, 1f, 1f));
		m.activeTop = Make("top", null, Vector3.zero, Vector3.one * 11.61754f);
		effectController effects = Make("effectSource").AddComponent<effectController>();
		effects.gameObject.AddComponent<AudioSource>();
		// The AudioSource prints the clip's name, so a pop shows up as the line sound: pop.
		effects.popClip = new AudioClip { name = "pop" };
		Make("lastHitLogObj").AddComponent<UILabel>();

		powerUps_ p = Make("powerUps").AddComponent<powerUps_>();
		// Set before the first frame, because that frame calls Start on every enabled behaviour on
		// an active object, powerUps_ included.
		p.m = m;
		// The pickup prefabs are the GameObject fields, kept inactive.
		foreach(FieldInfo field in typeof(powerUps_).GetFields()){
			if(field.FieldType == typeof(GameObject)){
				GameObject prefab = Make(field.Name);
				prefab.SetActive(false);
				field.SetValue(p, prefab);
			}
		}
		// One slot per stock car, two here; the tests read them as soon as BuildScene returns.
		p.PlayernormalVector3 = new Vector3[m.stockBlueCars.Length];
		p.PlayerbigVector3 = new Vector3[m.stockBlueCars.Length];
		p.PlayersmallVector3 = new Vector3[m.stockBlueCars.Length];
		// A zero span still runs exactly one frame: end is 0, the single step has deltaTime 0, and
		// the loop stops because 0 < 0 is false.
		Engine.Run(0);
		return p;
	}

	public static void Main(){
		powerUps_ p = BuildScene();
		Print(p);
		string line;
		while((line = Console.ReadLine()) != null){
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length > 0){
				Command(p, line.Trim(), words);
				Print(p);
			}
		}
	}

	/// <summary>
	/// pref needs a key and a number, wait needs seconds, and lastHit takes the rest of the line.
	/// Any other word must name a public instance method declared on powerUps_, which is called
	/// with no argument or with the second word parsed as an int, so PlayerBig 1 calls
	/// PlayerBig(1).
	/// </summary>
	static void Command(powerUps_ p, string line, string[] words){
		int number;
		float seconds;
		if(words[0] == "pref"){
			if(words.Length > 2 && int.TryParse(words[2], out number)){
				PlayerPrefs.SetInt(words[1], number);
			}else{
				Console.WriteLine("missing number: " + line);
			}
		}else if(words[0] == "wait"){
			if(words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)){
				Engine.Run(seconds);
			}else{
				Console.WriteLine("missing number: " + line);
			}
		}else if(words[0] == "lastHit"){
			// Inner spaces are kept: lastHit  Car 2 gives Car 2.
			p.lastHit = line.Substring(words[0].Length).Trim();
		}else{
			// DeclaredOnly leaves out members inherited from MonoBehaviour, such as
			// StartCoroutine.
			MethodInfo method = typeof(powerUps_).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if(method == null){
				Console.WriteLine("unknown command: " + line);
			}else if(method.GetParameters().Length == 0){
				method.Invoke(p, null);
			}else if(words.Length > 1 && int.TryParse(words[1], out number)){
				method.Invoke(p, new object[] { number });
			}else{
				Console.WriteLine("missing number: " + line);
			}
		}
	}

	/// <summary>
	/// Writes the time to two decimals and the ball's scale. Then, for each car, it writes the
	/// scale, the three controller values, frozen for a disabled controller, and whether each
	/// marker's fx shows. Last come both goals, the live pickups and the label text.
	/// </summary>
	static void Print(powerUps_ p){
		MainScript m = p.m;
		Console.WriteLine(FormattableString.Invariant($"time {Time.time:0.00}  ball {m.activeTop.transform.localScale}"));
		foreach(GameObject car in new GameObject[] { m.Car_1, m.Car_2 }){
			CarController2D c = car.GetComponent<CarController2D>();
			Console.WriteLine(FormattableString.Invariant($"{car.name} scale {car.transform.localScale} jumpForce {c.jumpForce} Acceleration {c.Acceleration} standardEngineSoundLevel {c.standardEngineSoundLevel} frozen {!c.enabled} carPowerUp {Shows(car, "carPowerUp")} carPowerDown {Shows(car, "carPowerDown")}"));
		}
		foreach(GameObject goal in new GameObject[] { m.Kale_1, m.Kale_2 }){
			Console.WriteLine($"{goal.name} scale {goal.transform.localScale} localPosition {goal.transform.localPosition}");
		}
		foreach(GameObject pickup in p.currentPowerUpList){
			// Destroyed pickups can stay in the list; the implicit bool skips them.
			if(pickup){
				Console.WriteLine(FormattableString.Invariant($"pickup {pickup.name} position {pickup.transform.position} rotation z {pickup.transform.rotation.eulerAngles.z} active {pickup.activeSelf}"));
			}
		}
		Console.WriteLine("label: " + GameObject.Find("lastHitLogObj").GetComponent<UILabel>().text);
	}
	/// <summary>
	/// Transform.Find searches direct children, inactive ones too, so this works while the fx
	/// objects are hidden.
	/// </summary>
	static bool Shows(GameObject car, string marker){
		return car.transform.Find(marker).Find("fx").gameObject.activeSelf;
	}
}
