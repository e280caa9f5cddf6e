// One test for each job of the game, through the example's scene.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs {
	public Jobs () {
		Scene.Build();
	}

	static string Do (params string[] commands) {
		return string.Join("\n", commands.Select(Scene.Run));
	}

	static float Money () {
		return float.Parse(GameObject.Find("MoneyManager").GetComponent<GUIText>().text.Substring(1));
	}

	// Student1's next coin, caught in the frame it is dropped, while it still stands at the
	// emitter's x and z. The other emitters are switched off and the coins already there taken,
	// so that the player's touch meets this coin alone.
	static GameObject NextCoin (out int frames) {
		foreach (Emitter other in Engine.objects.Select(o => o.GetComponent<Emitter>()).Where(e => e != null))
			other.enabled = other.transform.parent.gameObject.name == "Student1";
		Do("touch");
		Vector3 emitter = GameObject.Find("Student1").transform.Find("Emitter").position;
		for (frames = 1; frames < 1000; frames++) {
			Do("wait 0.02");
			GameObject coin = Engine.objects.FirstOrDefault(o => o.name == "Coin(Clone)" && o.transform.position.x == emitter.x && o.transform.position.z == emitter.z);
			if (coin != null)
				return coin;
		}
		return null;
	}

	[Fact]
	public void CoinPaysItsValueOnceAndIsGone () {
		GameObject coin = NextCoin(out _);
		float money = Money();
		Do("touch", "touch");
		Assert.Equal(money + 100, Money());
		Assert.True(coin.transform.Find("CollectionEffect").gameObject.active);
		Do("wait 1.9");
		Assert.Contains(coin, Engine.objects);
		Do("wait 0.1");
		Assert.DoesNotContain(coin, Engine.objects);
	}
}
