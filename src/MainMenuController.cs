using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the "Canvas" object. main holds the menu entries' texts; MenuMouseover stores the
/// hovered entry's index in MenuLocation.
/// </summary>
public class MainMenuController : MonoBehaviour {
	public List<GameObject> main = new List<GameObject>();

	public int MenuLocation;
}
