/*
 * Tests for the three rotating banners and the interstitial ad of stage 1. Each test builds a
 * fresh scene with Cena.Fase, then either advances the simulated clock through Host and reads
 * which banner pictures are active, or taps and calls the download handlers and checks the store
 * URLs that Application recorded, in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void EachBannerSwapsItsPicturesAfter4OrAfter42Seconds()
	{
		Cena cena = Cena.Fase(1);
		GameObject[][] banners =
		{
			new[] { cena.propaganda1.prop1, cena.propaganda1.prop2 },
			new[] { cena.propaganda2.prop1, cena.propaganda2.prop2 },
			new[] { cena.propaganda3.prop1, cena.propaganda3.prop2 },
		};
		// Each banner becomes 1 when only its first picture is active, 2 when only its second is,
		// and 0 when both or neither are, so "2 1 1" means only the first banner has swapped.
		string Mostradas() { return string.Join(" ", banners.Select(b => b[0].activeSelf && !b[1].activeSelf ? 1 : !b[0].activeSelf && b[1].activeSelf ? 2 : 0)); }

		// The swaps are staggered: at 4.1 s only the first banner shows its second picture, by 4.3
		// s all three do, and the next 4.2 s take them back in the same order.
		Host.Run(4.1f);
		Assert.Equal("2 1 1", Mostradas());
		Host.Run(0.2f);
		Assert.Equal("2 2 2", Mostradas());
		Host.Run(4);
		Assert.Equal("1 2 2", Mostradas());
		Host.Run(0.2f);
		Assert.Equal("1 1 1", Mostradas());
	}

	[Fact]
	public void TapsOnBannersAndTheDownloadButtonsOpenTheirStorePages()
	{
		Cena cena = Cena.Fase(1);

		cena.Tocar(cena.propaganda1.prop1);
		cena.Tocar(cena.propaganda2.prop1);
		cena.Tocar(cena.propaganda3.prop1);
		// This screen tap and frame add no URL: the seven expected entries are exactly the three
		// banner taps and the four download calls.
		Host.Tap(new Vector3(400, 20, 0));
		Host.Frame();
		cena.propaganda1.baixarGame();
		cena.propaganda2.baixarGame();
		cena.propaganda2.baixarAqquario();
		cena.propaganda3.baixarGame();

		Assert.Equal(new[] { "com.examplegames.car.racing", "com.examplelab.moto.racing.hd", "com.examplelab.moto.racing3d",
			"com.examplegames.car.racing", "com.examplelab.moto.racing.hd", "com.examplestudio.aqquar.io", "com.examplegames.rally.racing" },
			Application.openedURLs.Select(u => u.Replace("market://details?id=", "")));
	}

	[Fact]
	public void TheInterstitialsDownloadOpensItsPageAndHidesItAndCloseHidesIt()
	{
		Cena cena = Cena.Fase(1);

		// Download opens exactly one page and hides the banner; close hides it again without
		// opening anything.
		cena.intersticial.baixar();
		Assert.Equal("market://details?id=com.examplestudio.terryfire.beatup.shooting", Application.openedURLs.Single());
		Assert.False(cena.intersticial.Banner.activeSelf);
		cena.intersticial.Banner.SetActive(true);
		cena.intersticial.fechar();

		Assert.False(cena.intersticial.Banner.activeSelf);
		Assert.Single(Application.openedURLs);
	}
}
