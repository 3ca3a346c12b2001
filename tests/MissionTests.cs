/*
 * Tests that each stage's objective completes when its targets are gone: soldiers in stage 1,
 * boxes in stage 2, towers in stage 7, with Concluir checking the mission text, the counter and
 * the end timing. The last test checks the digits the enemy HUD shows after a round of kills in
 * stage 4.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	// Destroys the targets; the stage must end with "concluido" set, the controls hidden and
	// "fimgame" loaded 3 s after the last one.
	static void Concluir(Cena cena, List<GameObject> alvos, string missao, string contagem, int concluido)
	{
		Assert.Equal(missao, cena.controlador.textoMissao.text);
		// The counter starts at zero over the number of targets passed in.
		Assert.Equal("0/" + alvos.Count, cena.controlador.textoContagem.text);
		cena.Abater(alvos);

		Assert.Equal(contagem, cena.controlador.textoContagem.text);
		Host.Run(2.5f);
		// The stored value is the stage number plus one in every call: 1 gives 2, 2 gives 3, 7
		// gives 8.
		Assert.Equal(concluido, PlayerPrefs.GetInt("concluido"));
		Assert.True(cena.controlador.accomplished.activeSelf);
		Assert.False(cena.controlador.controles.activeSelf);
		// At 2.5 s the end screen shows but no level has loaded; by 3.1 s "fimgame" has.
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.Equal("fimgame", Application.loadedLevelName);
	}

	[Fact]
	public void DestroyingTheSixthRedBoxFinishesObjective2()
	{
		Cena cena = Cena.Fase(2);

		Concluir(cena, cena.caixas.GetRange(0, 6), "Destroy 6 secret boxes", "6/6", 3);
	}

	[Fact]
	public void DestroyingTheThirdTowerFinishesObjective7()
	{
		Cena cena = Cena.Fase(7);

		Concluir(cena, cena.torres, "Destroy 3 towers", "3/3", 8);
	}

	[Fact]
	public void KillingTheFifteenthSoldierFinishesObjective1()
	{
		Cena cena = Cena.Fase(1);
		// Stage 1 starts with 10 soldiers, and the two zones add 2 and 3 more, which makes the 15
		// the mission asks for.
		cena.Entrar(cena.zona1.gameObject);
		cena.Entrar(cena.zona2.gameObject);

		Concluir(cena, cena.soldados.ToList(), "Kill 15 Terrorists", "15/15", 2);
	}

	[Fact]
	public void TheEnemyHudShowsItsBarAndTheKillCountInDigits()
	{
		Cena cena = Cena.Fase(4);
		Host.Run(1);
		Assert.True(cena.hudInimigos.max10.activeInHierarchy);
		cena.Entrar(cena.zona1.gameObject);
		Host.Frame();
		GameObject espada = DamageTests.Arma("espada");

		foreach (GameObject soldado in cena.soldados.ToList())
			Host.Trigger(soldado, espada);

		// Digit children are read in hierarchy order: units 2 and tens 1 show a kill count of 12.
		Assert.Equal(new[] { "UnitDigit2", "TensDigit1" }, cena.hudInimigos.barra.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy && t.name.Contains("Digit")).Select(t => t.name));
	}
}
