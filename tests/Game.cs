// The tests' way into the game: a fresh world with the example's scenes, START built behind the site lock
// (its KongSiteLock destroyed before the first frame: tests begin behind the lock).
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static void StartMenu(bool keepPlayerPrefs = false)
	{
		Fresh(keepPlayerPrefs);
		OpenMenu();
	}

	// A fresh world with the example's scenes registered, before START (a test may set the page here).
	public static void Fresh(bool keepPlayerPrefs = false)
	{
		Host.Reset(keepPlayerPrefs);
		Scenes.Register();
	}

	public static void OpenMenu()
	{
		Application.LoadLevel("START");
		Unlock();
	}

	// START loaded again (after the credits or a disconnect) carries a new KongSiteLock: tests remove it
	// before its first frame.
	public static void Unlock()
	{
		Object.Destroy(GameObject.Find("Menu").GetComponent<KongSiteLock>());
	}

	public static T Get<T>(string objectName) where T : Component
	{
		return GameObject.Find(objectName).GetComponent<T>();
	}

	// Steps frames until the condition holds; false when it doesn't within the seconds given.
	public static bool Until(System.Func<bool> condition, float seconds)
	{
		for (float t = 0f; t < seconds; t += Host.FixedDelta)
		{
			if (condition())
			{
				return true;
			}
			Host.Step();
		}
		return condition();
	}

	public static void Click(string text)
	{
		Host.Item item = Host.Drawn.Find(delegate (Host.Item i) { return i.Kind == "Button" && i.Text == text; });
		Host.Click(item.Rect.x + item.Rect.width / 2f, item.Rect.y + item.Rect.height / 2f);
		Host.Step();
	}
}

static class Play
{
	// The opened menu with its server list done (the server-list test covers that path) and the region chosen.
	public static void ServerListDone(string region = "US")
	{
		MainMatchmaker.getServerDatas = 7;
		MainSettings.GoPlayerCounts = 1;
		MainSettings.ServerToConnect = region;
		Host.Step();
	}

	// PLAY! clicked; true once the map and the local player are in (the ranked game's path).
	public static bool Join()
	{
		Game.Click("PLAY!");
		return Game.Until(delegate { return GameObject.Find("Player1") != null && GameObject.Find(PhotonNetwork.player.ID.ToString()) != null; }, 3f);
	}

	// A ranked game on US, alone in warmup.
	public static void Ranked()
	{
		Game.StartMenu();
		ServerListDone();
		Join();
	}
}
