/*
 * Checks that the airlock's parts get their colliders back only when the object leaving the
 * trigger is tagged Player. A crate leaving changes nothing, and the same collider closes the
 * airlock once its object is retagged.
 */
using UnityEngine;
using Xunit;

public class AirlockTests : EngineTest {
	[Fact]
	public void ClosesBehindThePlayerOnly() {
		AirlockController airlock = Program.BuildAirlock();
		GameObject leaving = new GameObject("Crate");
		airlock.gameObject.SendMessage("OnTriggerExit", leaving.AddComponent<Collider>());
		Assert.All(airlock.airlockParts, part => Assert.False(part.GetComponent<Collider>().enabled));

		leaving.tag = "Player";
		airlock.gameObject.SendMessage("OnTriggerExit", leaving.GetComponent<Collider>());
		Assert.All(airlock.airlockParts, part => Assert.True(part.GetComponent<Collider>().enabled));
	}
}
