using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionTests
{
	// Destroys the targets; the stage must end with "concluido" set, the controls hidden and
	// "fimgame" loaded 3 s after the last one.
	static void Concluir(Cena cena, List<GameObject> alvos, string missao, string contagem, int concluido)
	{
		Assert.Equal(missao, cena.controlador.textoMissao.text);
		Assert.Equal("0/" + alvos.Count, cena.controlador.textoContagem.text);
		foreach (GameObject alvo in alvos)
			while (Host.objects.Contains(alvo))
				cena.Atirar(alvo);

		Assert.Equal(contagem, cena.controlador.textoContagem.text);
		Host.Run(2.5f);
		Assert.Equal(concluido, PlayerPrefs.GetInt("concluido"));
		Assert.True(cena.controlador.accomplished.activeSelf);
		Assert.False(cena.controlador.controles.activeSelf);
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
}
