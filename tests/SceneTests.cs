/*
 * Scene-level tests: the boot scene, spawn zones, pickups and zones that must ignore anything but
 * the player, hostages and the radio. Cena.Entrar moves the player into a trigger, and the checks
 * read Host.objects, PlayerPrefs, Application and the audio clips played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void TheBootSceneLoadsTheMenuAndKeepsTheScreenAwake()
	{
		Cena.Boot();

		Assert.Equal("menu", Application.loadedLevelName);
		// -1 is Unity's SleepTimeout.NeverSleep.
		Assert.Equal(-1, Screen.sleepTimeout);
	}

	[Fact]
	public void EachSpawnZoneSpawnsItsSoldiersAtTheirPointsOnce()
	{
		Cena cena = Cena.Fase(1);
		// Soldiers counted before the zones fire are skipped, so only the spawned ones are
		// compared.
		int antes = cena.soldados.Count();

		cena.Entrar(cena.zona1.gameObject);
		cena.Entrar(cena.zona2.gameObject);
		// Entering each zone a second time must spawn nothing more: five soldiers, at points 7 and
		// 8 of the first zone and 9, 10 and 11 of the second, in that order.
		cena.Entrar(cena.zona1.gameObject);
		cena.Entrar(cena.zona2.gameObject);

		Vector3[] pontos = new[] { cena.zona1.SpawnPoint7, cena.zona1.SpawnPoint8, cena.zona2.SpawnPoint9, cena.zona2.SpawnPoint10, cena.zona2.SpawnPoint11 }.Select(p => p.transform.position).ToArray();
		Assert.Equal(pontos, cena.soldados.Skip(antes).Select(s => s.transform.position));
	}

	[Fact]
	public void PickupsAndSpawnZonesIgnoreAnythingButThePlayer()
	{
		Cena cena = Cena.Fase(1);
		GameObject soldado = cena.soldados.First();

		foreach (MonoBehaviour lugar in new MonoBehaviour[] { cena.pickupShootgun, cena.pickupMp5, cena.zona1, cena.zona2 })
			Host.Trigger(lugar.gameObject, soldado);

		// After a soldier enters every trigger the weapon is still "pistola", both pickups are
		// still shown and the count stays at stage 1's starting 10.
		Assert.Equal("pistola", PlayerPrefs.GetString("arma"));
		Assert.True(cena.pickupShootgun.gameObject.activeSelf && cena.pickupMp5.gameObject.activeSelf);
		Assert.Equal(10, cena.soldados.Count());
	}

	[Fact]
	public void EachHostageTouchedCountsOnTheHudAndTheLastUnlocksTheNextStage()
	{
		Cena cena = Cena.Fase(2);
		Host.Run(2.5f);
		Assert.True(cena.hudRefens.max2.activeInHierarchy && cena.hudRefens.Slot0.activeInHierarchy);
		GameObject refem = cena.refens[0];
		GameObject mulher = refem.GetComponent<refemControle>().mulher;

		cena.Entrar(refem);
		Assert.True(mulher.animation.IsPlaying("came_up"));
		Assert.Equal("thanks", refem.audio.played.Single().name);
		// The hud update, the stored count and the hostage's removal only show after a frame.
		Host.Frame();

		Assert.Equal(1, PlayerPrefs.GetInt("refem"));
		Assert.True(cena.hudRefens.Slot1.activeInHierarchy);
		Assert.False(cena.hudRefens.Slot0.activeSelf);
		Assert.DoesNotContain(refem, Host.objects);
		Assert.Null(Application.loadedLevelName);
		// The second and last hostage stores "Fase3" and loads "fimgame" at once, without a frame.
		cena.Entrar(cena.refens[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("Fase3"));
		Assert.Equal("fimgame", Application.loadedLevelName);
	}

	[Fact]
	public void ThePlayerEnteringTheRadioPlaysItsClip()
	{
		Cena cena = Cena.Fase(1);

		// The radio plays its "Som" clip exactly once.
		cena.Entrar(cena.radio);

		Assert.Equal("Som", cena.radio.audio.played.Single().name);
	}
}
