using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ConversationManager : MonoBehaviour {
	/// <summary>
	/// Puts each action's text into the Text, from actions[index] on, and waits its duration before
	/// the next. A simul action does not wait.
	/// </summary>
	public IEnumerator Splash(Action[] actions, int index, Text text) {
		for (int i = index; i < actions.Length; i++) {
			text.text = actions[i].text;
			if (!actions[i].simul)
				yield return new WaitForSeconds(actions[i].duration);
		}
	}
}
