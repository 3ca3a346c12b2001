// The host's part of the game's scenes, which don't exist here: builds them the way a Unity scene
// holds the project's components, with their fields set, and plays them as a player would. This is
// the one place that wires the components together; the tests build their scenes through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Cena
{
	public GameObject camera, jogador, soldado, radio;
	public controladorObjetivos controlador;
	public contadorRefens hudRefens;
	public contadorInimigos hudInimigos;
	public GunJS arma;
	public shootgun pickupShootgun;
	public mp5 pickupMp5;
	public SoldierSpawnTriggerOne zona1;
	public SoldierSpawnTriggerTwo zona2;
	public List<GameObject> caixas = new List<GameObject>(), torres = new List<GameObject>(), refens = new List<GameObject>();
	public propagandaMenor propaganda1;
	public propagandaMenor2 propaganda2;
	public propagandaMenor3 propaganda3;
	public interstitial intersticial;

	public IEnumerable<GameObject> soldados { get { return Host.objects.Where(o => o.name == "soldado(Clone)"); } }

	// The boot scene, in its first frame.
	public static void Boot()
	{
		Host.Reset();
		GameObject boot = Novo("boot");
		boot.AddComponent<carregarJogo>();
		boot.AddComponent<dontSleep>();
		Host.Frame();
	}

	// A stage for the objective that the menu stores in "objetivo", in its first frame.
	public static Cena Fase(int objetivo)
	{
		Host.Reset();
		PlayerPrefs.SetInt("objetivo", objetivo);
		var c = new Cena();
		c.camera = Novo("Main Camera", null, new Vector3(0, 0, -10));
		c.camera.tag = "MainCamera";
		c.camera.AddComponent<Camera>();
		c.camera.AddComponent<AudioSource>();
		c.controlador = Pronto(c.camera.AddComponent<controladorObjetivos>());
		c.controlador.textoMissao = Novo("textoMissao").AddComponent<Text>();
		c.controlador.textoContagem = Novo("textoContagem").AddComponent<Text>();
		c.controlador.controles = Novo("controles");
		c.controlador.accomplished = Novo("accomplished");
		c.controlador.accomplished.SetActive(false);
		c.controlador.sceneLoader = Novo("sceneLoader");
		c.controlador.sceneLoader.AddComponent<SceneLoader>();

		c.hudRefens = Hud<contadorRefens>("refens");
		c.hudInimigos = Hud<contadorInimigos>("inimigos");

		c.jogador = Solido("Player", new Vector3(10, 0, 0), "Player");
		c.jogador.AddComponent<AudioSource>();
		GunJS arma = c.arma = Pronto(c.jogador.AddComponent<GunJS>());
		arma.maoArma = Mao("maoArma", c.jogador, true, out arma.muzzlePistolaObject);
		arma.maoShootgun = Mao("maoShootgun", c.jogador, false, out arma.muzzleShotgunObject);
		arma.maoMP5 = Mao("maoMP5", c.jogador, false, out arma.muzzleMP5Object);
		arma.bulletPref = Host.Asset(Solido("bala", Vector3.zero, "balaPlayer"));
		arma.shootgunBullet = Host.Asset(Solido("balaShotgun", Vector3.zero, "bala_shotgun"));
		arma.posicaoBala = Novo("posicaoBala", c.jogador, new Vector3(10, 1, 1));
		arma.projectileOrigin = arma.posicaoBala.transform;
		arma.contadorBalaTexto = Novo("contadorBala").AddComponent<Text>();
		arma.reloadImage = Novo("reloadImage");
		arma.reloadImage.SetActive(false);

		c.pickupShootgun = Solido("shootgunPickup", new Vector3(12, 0, 0)).AddComponent<shootgun>();
		c.pickupShootgun.ShotgunModel = arma.maoShootgun;
		c.pickupShootgun.pistola = arma.maoArma;
		c.pickupShootgun.mp5 = arma.maoMP5;
		c.pickupMp5 = Solido("mp5Pickup", new Vector3(14, 0, 0)).AddComponent<mp5>();
		c.pickupMp5.shootgun = arma.maoShootgun;
		c.pickupMp5.pistola = arma.maoArma;
		c.pickupMp5.Mp5Model = arma.maoMP5;

		c.soldado = Host.Asset(Alvo("soldado", Vector3.zero, 2));
		for (int i = 0; i < 10; i++)
			UnityEngine.Object.Instantiate(c.soldado, new Vector3(20 + i, 0, 10), Quaternion.identity);
		c.zona1 = Solido("zona1", new Vector3(20, 0, 0)).AddComponent<SoldierSpawnTriggerOne>();
		c.zona1.SpawnPoint7 = Novo("SpawnPoint7", null, new Vector3(21, 0, 5));
		c.zona1.SpawnPoint8 = Novo("SpawnPoint8", null, new Vector3(22, 0, 5));
		c.zona1.soldado7 = c.zona1.soldado8 = c.soldado;
		c.zona2 = Solido("zona2", new Vector3(30, 0, 0)).AddComponent<SoldierSpawnTriggerTwo>();
		c.zona2.SpawnPoint9 = Novo("SpawnPoint9", null, new Vector3(31, 0, 5));
		c.zona2.SpawnPoint10 = Novo("SpawnPoint10", null, new Vector3(32, 0, 5));
		c.zona2.SpawnPoint11 = Novo("SpawnPoint11", null, new Vector3(33, 0, 5));
		c.zona2.soldado9 = c.zona2.soldado10 = c.zona2.soldado11 = c.soldado;

		for (int i = 0; i < 18; i++)
		{
			c.caixas.Add(Alvo("caixaVermelha", new Vector3(40 + i, 0, 0), 3));
			c.caixas[i].GetComponent<danoObjetos>().caixaVermelha = true;
		}
		for (int i = 0; i < 3; i++)
		{
			c.torres.Add(Alvo("torre", new Vector3(60 + 5 * i, 0, 0), 5));
			c.torres[i].GetComponent<danoObjetos>().torre = true;
			GameObject refem = Solido("refem", new Vector3(80 + i, 0, 0));
			refem.AddComponent<AudioSource>();
			refemControle controle = Pronto(refem.AddComponent<refemControle>());
			controle.mulher = Novo("mulher", refem, refem.transform.position);
			controle.mulher.AddComponent<Animation>().AddClip(new AnimationClip { name = "came_up" }, "came_up");
			c.refens.Add(refem);
		}
		c.radio = Solido("radio", new Vector3(90, 0, 0));
		c.radio.AddComponent<AudioSource>();
		Pronto(c.radio.AddComponent<radio1>());

		c.propaganda1 = Propaganda<propagandaMenor>(-5, "carracing");
		c.propaganda2 = Propaganda<propagandaMenor2>(0, "rallyracing");
		c.propaganda3 = Propaganda<propagandaMenor3>(5, "moto");
		c.intersticial = Novo("interstitial").AddComponent<interstitial>();
		c.intersticial.Banner = Novo("Banner", c.intersticial.gameObject);
		Host.Frame();
		return c;
	}

	// The player walks into a trigger.
	public void Entrar(GameObject lugar)
	{
		Host.Trigger(lugar, jogador);
	}

	// A tap on the touch control's fire button: the bullet that comes out, if any.
	public GameObject Disparar()
	{
		int antes = Host.objects.Count;
		arma.SetTriggerState(true);
		arma.SetTriggerState(false);
		return Host.objects.Count > antes ? Host.objects[antes] : null;
	}

	// Taps until a bullet comes out, as a player would through a reload, and lets it hit the target.
	public void Atirar(GameObject alvo)
	{
		for (int vez = 0; vez < 20; vez++)
		{
			GameObject bala = Disparar();
			if (bala != null)
				Host.Trigger(alvo, bala);
			Host.Run(arma.shotInterval + 0.02f);
			if (bala != null)
				return;
		}
	}

	// Shoots each target until it is destroyed.
	public void Abater(IEnumerable<GameObject> alvos)
	{
		foreach (GameObject alvo in alvos)
			while (Host.objects.Contains(alvo))
				Atirar(alvo);
	}

	// A tap on the screen where the object is seen.
	public void Tocar(GameObject alvo)
	{
		Host.Tap(Camera.main.WorldToScreenPoint(alvo.transform.position));
		Host.Frame();
	}

	static GameObject Novo(string nome, GameObject pai = null, Vector3 posicao = default(Vector3))
	{
		var g = new GameObject(nome);
		g.transform.parent = pai == null ? null : pai.transform;
		g.transform.position = posicao;
		return g;
	}

	static GameObject Solido(string nome, Vector3 posicao, string tag = "Untagged", GameObject pai = null)
	{
		GameObject g = Novo(nome, pai, posicao);
		g.tag = tag;
		g.AddComponent<Collider>();
		return g;
	}

	// Each sound and animation clip that the script names gets an asset of that name.
	static T Pronto<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(AnimationClip))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				asset.name = f.Name;
				f.SetValue(script, asset);
			}
		return script;
	}

	// A HUD whose pieces are hidden children of its bar, each named after the field that holds it.
	static T Hud<T>(string nome) where T : MonoBehaviour
	{
		T hud = Novo(nome).AddComponent<T>();
		GameObject barra = Novo("barra", hud.gameObject);
		barra.SetActive(false);
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(GameObject))
			{
				GameObject peca = f.Name == "barra" ? barra : Novo(f.Name, barra);
				peca.SetActive(false);
				f.SetValue(hud, peca);
			}
		return hud;
	}

	static GameObject Mao(string nome, GameObject jogador, bool ativa, out ParticleSystem muzzle)
	{
		GameObject mao = Novo(nome, jogador, jogador.transform.position);
		mao.AddComponent<Animation>();
		muzzle = Novo("muzzle", mao, mao.transform.position).AddComponent<ParticleSystem>();
		mao.SetActive(ativa);
		return mao;
	}

	// Something that danoObjetos damages: a collider, a sound source and a textured mesh.
	static GameObject Alvo(string nome, Vector3 posicao, float vida)
	{
		GameObject g = Solido(nome, posicao);
		g.AddComponent<AudioSource>();
		danoObjetos dano = Pronto(g.AddComponent<danoObjetos>());
		dano.vida = vida;
		dano.inimigoMorto = Host.Asset(Novo(nome + "Destruido"));
		dano.corOriginal = new Color(0.5f, 0.5f, 0.5f);
		var textura = new Texture { name = nome };
		Novo("malha", g, posicao).AddComponent<MeshRenderer>().sharedMaterial = new Material { mainTexture = textura, color = dano.corOriginal };
		return g;
	}

	// A banner with two pictures that swap, each with a collider that carries the banner's tag.
	static T Propaganda<T>(float x, string tag) where T : MonoBehaviour
	{
		T banner = Novo(typeof(T).Name).AddComponent<T>();
		foreach (string prop in new[] { "prop1", "prop2" })
		{
			GameObject figura = Solido(prop, new Vector3(x, 4, 0), tag, banner.gameObject);
			figura.GetComponent<Collider>().size = new Vector3(4, 1, 1);
			figura.SetActive(prop == "prop1");
			typeof(T).GetField(prop).SetValue(banner, figura);
		}
		return banner;
	}
}
