/*
 * Tests of the player's gun: single shots, a held trigger, reloading, an empty magazine and the
 * shotgun and MP5 pickups. Each test starts from Fase, and Disparar fires once and returns the
 * bullet spawned, or null when the gun refused to fire. The checks read the magazine text, the
 * bullet count, the clips the player's audio played, the muzzle particles and the hand animations.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GunTests
{
	/// <summary>
	/// Every gun test starts from stage 1 with 2 s of simulated time already run.
	/// </summary>
	static Cena Fase()
	{
		Cena cena = Cena.Fase(1);
		Host.Run(2);
		return cena;
	}

	[Fact]
	public void APressFiresThePistolAtOnce()
	{
		Cena cena = Fase();

		GameObject bala = cena.Disparar();

		Assert.Equal("bala(Clone)", bala.name);
		Assert.Equal(cena.arma.posicaoBala.transform.position, bala.transform.position);
		// One shot takes the magazine from 60 to 59.
		Assert.Equal("59/20", cena.arma.contadorBalaTexto.text);
		Assert.Equal("shotSound", cena.jogador.audio.played.Single().name);
		Assert.True(cena.arma.muzzlePistolaObject.isPlaying);
		Assert.True(cena.arma.maoArma.animation.IsPlaying("atirar"));

		// With unlimited ammo a second shot 0.2 s later still leaves the count at 59.
		cena.arma.unlimitedAmmo = true;
		Host.Run(0.2f);
		Assert.NotNull(cena.Disparar());
		Assert.Equal("59/20", cena.arma.contadorBalaTexto.text);
	}

	[Fact]
	public void HeldTheTriggerFiresAgainOnlyOnceTheIntervalHasPassedAndStopsOnRelease()
	{
		Cena cena = Fase();

		// A second press while held does not fire again: the count is 59 at 0.15 s and only
		// reaches 58 at 0.2 s, and after release a whole second adds no shot.
		cena.arma.SetTriggerState(true);
		cena.arma.SetTriggerState(true);
		Host.Run(0.15f);
		Assert.Equal(59, cena.arma.bulletCount);
		Host.Run(0.05f);
		Assert.Equal(58, cena.arma.bulletCount);
		cena.arma.SetTriggerState(false);
		Host.Run(1);
		Assert.Equal(58, cena.arma.bulletCount);
	}

	[Fact]
	public void AReloadRefillsThenLocksFiringFor175Seconds()
	{
		Cena cena = Fase();
		cena.Disparar();
		Host.Run(0.5f);

		// Reload refills to 60 and hides the reload image; firing is still refused 1.5 s later and
		// allowed again 1.8 s later.
		cena.arma.Reload();

		Assert.Equal(60, cena.arma.bulletCount);
		Assert.Equal("60/20", cena.arma.contadorBalaTexto.text);
		Assert.False(cena.arma.reloadImage.activeSelf);
		Assert.Equal("reloadSound", cena.jogador.audio.played.Last().name);
		Assert.True(cena.arma.maoArma.animation.IsPlaying("reload"));
		Host.Run(1.5f);
		Assert.Null(cena.Disparar());
		Host.Run(0.3f);
		Assert.NotNull(cena.Disparar());
	}

	[Fact]
	public void ATapOnAnEmptyMagazineReloadsAndFiresNothing()
	{
		Cena cena = Fase();
		// With 0 bullets a shot fires nothing but starts a reload, so the reload clip plays before
		// the empty clip.
		cena.arma.bulletCount = 0;

		Assert.Null(cena.Disparar());

		Assert.Equal(60, cena.arma.bulletCount);
		Assert.Equal("60/20", cena.arma.contadorBalaTexto.text);
		Assert.False(cena.arma.reloadImage.activeSelf);
		Assert.Equal(new[] { "reloadSound", "emptySound" }, cena.jogador.audio.played.Select(s => s.name));
	}

	[Fact]
	public void APickedUpWeaponIsShownAndFiresItsOwnBulletsAtItsOwnRate()
	{
		Cena cena = Fase();
		GunJS arma = cena.arma;

		// The pickup stores "shootgun" under "arma", shows only the shotgun hand, hides itself and
		// switches the bullets and the interval to 0.35 s.
		cena.Entrar(cena.pickupShootgun.gameObject);
		Assert.Equal("shootgun", PlayerPrefs.GetString("arma"));
		Assert.Equal(new[] { false, true, false, false }, new[] { arma.maoArma, arma.maoShootgun, arma.maoMP5, cena.pickupShootgun.gameObject }.Select(o => o.activeSelf));
		Assert.Equal("bala_shotgun", cena.Disparar().tag);
		Assert.Equal(0.35f, arma.shotInterval);
		Assert.True(arma.muzzleShotgunObject.isPlaying);
		Assert.True(arma.maoShootgun.animation.IsPlaying("atirarShootgun"));

		cena.Entrar(cena.pickupMp5.gameObject);
		// The 0.4 s wait clears the shotgun's 0.35 s interval so the first MP5 shot can fire.
		Host.Run(0.4f);
		Assert.Equal("mp5", PlayerPrefs.GetString("arma"));
		Assert.Equal(new[] { false, false, true, false }, new[] { arma.maoArma, arma.maoShootgun, arma.maoMP5, cena.pickupMp5.gameObject }.Select(o => o.activeSelf));
		Assert.Equal("balaPlayer", cena.Disparar().tag);
		Assert.Equal(0.10f, arma.shotInterval);
		Assert.True(arma.muzzleMP5Object.isPlaying);
		Assert.True(arma.maoMP5.animation.IsPlaying("atirarMP5"));
		// Only the two shots played clips; the pickups played none.
		Assert.Equal(new[] { "shootgunSound", "Mp5FireSound" }, cena.jogador.audio.played.Select(s => s.name));
	}
}
