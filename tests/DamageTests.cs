/*
 * Tests that a soldier hit by an object carrying a weapon tag loses health, flashes its mesh, and
 * on its last hit is replaced by a wreck and counted in PlayerPrefs "qtdInimigos". Hits arrive
 * through Host either as trigger entries or as particle collisions, and a frame is run after each
 * so that the destruction takes effect before the checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DamageTests
{
	/// <summary>
	/// The tag doubles as the name, and the Collider lets Host deliver the object as the other side
	/// of a trigger; MissionTests reuses it.
	/// </summary>
	internal static GameObject Arma(string tag)
	{
		var arma = new GameObject(tag) { tag = tag };
		arma.AddComponent<Collider>();
		return arma;
	}

	static void Atingir(GameObject alvo, GameObject arma, bool particula)
	{
		if (particula)
			Host.ParticleHit(alvo, arma);
		else
			Host.Trigger(alvo, arma);
	}

	[Fact]
	public void AHitFlashesTheMeshAndTheLastLeavesTheWreckAndDestroys()
	{
		Cena cena = Cena.Fase(1);
		GameObject soldado = cena.soldados.First();
		Material material = ((MeshRenderer)soldado.GetComponentInChildren(typeof(MeshRenderer))).material;
		Texture textura = material.mainTexture;

		Host.Run(1);

		Host.Trigger(soldado, cena.Disparar());
		// A hit clears the texture and sets the colour to white; the texture is back after 0.2 s
		// and the soldier is still alive.
		Assert.Null(material.mainTexture);
		Assert.Equal(Color.white, material.color);
		Host.Run(0.2f);
		Assert.Same(textura, material.mainTexture);
		Assert.Contains(soldado, Host.objects);
		cena.Atirar(soldado);

		Assert.DoesNotContain(soldado, Host.objects);
		// The wreck clone must appear exactly where the destroyed soldier stood.
		Assert.Equal(soldado.transform.position, Host.objects.Single(o => o.name == "soldadoDestruido(Clone)").transform.position);
	}

	/// <summary>
	/// Each row gives the tag, whether it hits as a particle, the hits needed to destroy, and the
	/// expected kill count: "balaEric" takes 3 trigger hits and counts 1, "granada" takes 2 and
	/// counts none.
	/// </summary>
	[Theory]
	[InlineData("balaPlayer", false, 2, 0)]
	[InlineData("bala_shotgun", false, 1, 0)]
	[InlineData("balaEric", false, 3, 1)]
	[InlineData("balaAssault", false, 2, 1)]
	[InlineData("meele", false, 3, 1)]
	[InlineData("espada", false, 1, 1)]
	[InlineData("granada", false, 2, 0)]
	[InlineData("balaRocket", false, 1, 1)]
	[InlineData("amarela", true, 1, 0)]
	[InlineData("balaFlame", true, 4, 1)]
	public void EachTagTakesItsHealthInItsOrderAndCountsItsKill(string tag, bool particula, int golpes, int mortes)
	{
		Cena cena = Cena.Fase(1);
		GameObject soldado = cena.soldados.First();
		GameObject arma = Arma(tag);

		// Every hit but the last is followed by a frame and must leave the soldier alive; the
		// single final hit must then remove it.
		for (int i = 1; i < golpes; i++)
		{
			Atingir(soldado, arma, particula);
			Host.Frame();
			Assert.Contains(soldado, Host.objects);
		}
		Atingir(soldado, arma, particula);
		Host.Frame();

		Assert.DoesNotContain(soldado, Host.objects);
		Assert.Equal(mortes, PlayerPrefs.GetInt("qtdInimigos"));
	}

	[Fact]
	public void HitsInOneFrameDestroyAndCountOnlyOnce()
	{
		Cena cena = Cena.Fase(1);
		GameObject soldado = cena.soldados.First();
		GameObject espada = Arma("espada");

		// One "espada" hit already kills, so the second lands in the same frame and must add
		// neither a second kill nor a second wreck.
		Host.Trigger(soldado, espada);
		Host.Trigger(soldado, espada);
		Host.Frame();

		Assert.Equal(1, PlayerPrefs.GetInt("qtdInimigos"));
		Assert.Single(Host.objects, o => o.name == "soldadoDestruido(Clone)");
	}
}
