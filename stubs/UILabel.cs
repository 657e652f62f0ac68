// Stand-in for NGUI's UILabel: a component that holds its text.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text;
}
