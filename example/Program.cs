// The example: boots, then plays the stage for the objective on the command line as a player would,
// and prints what each step changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays one stage through Cena and Host as a sequence of named steps, and after each step prints
/// only what changed. Passo runs the step's action, then compares a fresh snapshot with the one
/// kept from the step before. The snapshot covers the HUD texts, the listed prefs, root objects,
/// active flags, the sounds each source has played and the URLs opened. Main must boot and then
/// build the stage first, because every later snapshot reads cena's controller and gun.
/// </summary>
public static class Program
{
	static Cena cena;
	/// <summary>
	/// Last step's printed values, by label; it is empty only before the first step.
	/// </summary>
	static Dictionary<string, string> antes = new Dictionary<string, string>();
	/// <summary>
	/// activeSelf of every live object after the last step; its keys also show which objects were
	/// spawned or destroyed.
	/// </summary>
	static Dictionary<GameObject, bool> ativos = new Dictionary<GameObject, bool>();
	/// <summary>
	/// How many clips each source had played at the last step, so that only newer ones print.
	/// </summary>
	static Dictionary<AudioSource, int> sons = new Dictionary<AudioSource, int>();
	static int urls;
	static readonly string[] prefs = { "objetivo", "arma", "qtdInimigos", "refem", "concluido", "Fase2", "Fase3", "Fase4", "Fase8", "Fase9", "Fase10" };

	public static void Main(string[] args)
	{
		// The objective comes from the first argument and defaults to 1; int.Parse throws if the
		// argument is not a number.
		int objetivo = args.Length > 0 ? int.Parse(args[0]) : 1;
		Console.WriteLine("== boot");
		Cena.Boot();
		Console.WriteLine("  level loaded: " + Application.loadedLevelName + "; screen sleep timeout: " + Screen.sleepTimeout);

		Passo("the stage loads, objective " + objetivo, () => cena = Cena.Fase(objetivo));
		Passo("two seconds pass", () => Host.Run(2));
		Passo("press the trigger", () => cena.arma.SetTriggerState(true));
		Passo("hold it for half a second", () => Host.Run(0.5f));
		Passo("release it", () => { cena.arma.SetTriggerState(false); Host.Run(0.5f); });
		Passo("pick up the shotgun and fire", () => { cena.Entrar(cena.pickupShootgun.gameObject); cena.Disparar(); Host.Run(0.5f); });
		Passo("pick up the MP5 and empty the magazine", () =>
		{
			cena.Entrar(cena.pickupMp5.gameObject);
			cena.arma.SetTriggerState(true);
			while (cena.arma.bulletCount > 0)
				Host.Frame();
			Host.Run(0.2f);
			cena.arma.SetTriggerState(false);
		});
		Passo("wait for the reload", () => Host.Run(2));
		Passo("walk into the spawn zones and the radio", () =>
		{
			cena.Entrar(cena.zona1.gameObject);
			cena.Entrar(cena.zona2.gameObject);
			cena.Entrar(cena.radio);
			Host.Frame();
		});
		// Even objectives below 7 shoot three boxes per objective; all others shoot six. For
		// example, objective 4 shoots 12 boxes and objective 3 or 8 shoots 6.
		Passo("shoot the red boxes", () => cena.Abater(cena.caixas.Take(objetivo % 2 == 0 && objetivo < 7 ? 3 * objetivo : 6)));
		if (objetivo == 7)
			Passo("shoot the towers", () => cena.Abater(cena.torres));
		// ToList takes the soldiers before any are shot, since soldados reads Host.objects live
		// and Abater destroys them.
		Passo("shoot the soldiers", () => cena.Abater(cena.soldados.ToList()));
		Passo("wait three seconds", () => Host.Run(3));
		Passo("rescue the hostages", () =>
		{
			foreach (GameObject refem in cena.refens)
				cena.Entrar(refem);
			Host.Frame();
		});
		Passo("tap each banner", () =>
		{
			cena.Tocar(cena.propaganda1.prop1);
			cena.Tocar(cena.propaganda2.prop1);
			cena.Tocar(cena.propaganda3.prop1);
		});
		Passo("press the download buttons, then the interstitial's", () =>
		{
			cena.propaganda1.baixarGame();
			cena.propaganda2.baixarAqquario();
			cena.propaganda3.baixarGame();
			cena.intersticial.baixar();
		});
	}

	static void Passo(string titulo, Action acao)
	{
		Console.WriteLine("== " + titulo);
		// No spawned or destroyed lines are printed after the first step: ativos is still empty
		// then, so every object would look spawned.
		bool primeiro = antes.Count == 0;
		// Sources known before the action are kept, so a source destroyed during it still gets its
		// new sounds printed.
		List<AudioSource> fontes = sons.Keys.ToList();
		acao();
		var agora = new Dictionary<string, string>
		{
			["mission"] = cena.controlador.textoMissao.text + " " + cena.controlador.textoContagem.text,
			["ammo"] = cena.arma.contadorBalaTexto.text + " (" + cena.arma.bulletCount + " left)",
			["level loaded"] = Application.loadedLevelName ?? "none",
		};
		foreach (string pref in prefs.Where(PlayerPrefs.HasKey))
			agora["pref " + pref] = PlayerPrefs.GetString(pref, PlayerPrefs.GetInt(pref).ToString());
		foreach (KeyValuePair<string, string> e in agora)
			if (!antes.TryGetValue(e.Key, out string valor) || valor != e.Value)
				Console.WriteLine("  " + e.Key + ": " + e.Value);
		antes = agora;

		List<GameObject> raizes = Host.objects.Where(o => o.transform.parent == null).ToList();
		if (!primeiro)
		{
			Linha("spawned", raizes.Except(ativos.Keys));
			// Only root objects are checked here, because removing a root also removes its
			// children.
			Linha("destroyed", ativos.Keys.Where(o => o.transform.parent == null).Except(Host.objects));
			Linha("shown", Host.objects.Where(o => ativos.ContainsKey(o) && o.activeSelf && !ativos[o]));
			Linha("hidden", Host.objects.Where(o => ativos.ContainsKey(o) && !o.activeSelf && ativos[o]));
		}
		ativos = Host.objects.ToDictionary(o => o, o => o.activeSelf);
		foreach (var grupo in fontes.Union(Host.objects.Select(o => o.audio).Where(a => a != null)).GroupBy(a => a.name).ToList())
		{
			Linha("sounds of " + grupo.Key, grupo.SelectMany(a => a.played.Skip(sons.GetValueOrDefault(a))));
			foreach (AudioSource fonte in grupo)
				sons[fonte] = fonte.played.Count;
		}
		Linha("URLs opened", Application.openedURLs.Skip(urls));
		urls = Application.openedURLs.Count;
	}

	static void Linha(string titulo, IEnumerable<UnityEngine.Object> coisas)
	{
		Linha(titulo, coisas.Select(c => c.name));
	}

	static void Linha(string titulo, IEnumerable<string> coisas)
	{
		// Repeated names collapse into one entry, so three bullets named "bala" print as "bala
		// x3".
		IEnumerable<string> nomes = coisas.GroupBy(c => c).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
		if (nomes.Any())
			Console.WriteLine("  " + titulo + ": " + string.Join(", ", nomes));
	}
}
