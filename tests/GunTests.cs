using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GunTests
{
	static GameObject Hand()
	{
		var hand = new GameObject("hand");
		hand.AddComponent<Animation>();
		return hand;
	}

	[Fact]
	public void APressFiresThePistolAtOnce()
	{
		Host.Reset();
		var player = new GameObject("Player");
		GunJS gun = player.AddComponent<GunJS>();
		gun.maoArma = Hand();
		gun.maoShootgun = Hand();
		gun.maoMP5 = Hand();
		gun.atirarAni = new AnimationClip();
		gun.muzzlePistolaObject = gun.maoArma.AddComponent<ParticleSystem>();
		gun.bulletPref = Host.Asset(new GameObject("bala") { tag = "balaPlayer" });
		gun.posicaoBala = new GameObject("posicaoBala");
		gun.posicaoBala.transform.position = new Vector3(1, 2, 3);
		gun.projectileOrigin = gun.posicaoBala.transform;
		gun.contadorBalaTexto = new GameObject("municao").AddComponent<Text>();
		gun.reloadImage = new GameObject("reload");
		Host.Run(1);

		gun.SetTriggerState(true);

		GameObject bullet = Host.objects.Single(o => o.name == "bala(Clone)");
		Assert.Equal(new Vector3(1, 2, 3), bullet.transform.position);
		Assert.Equal("59/20", gun.contadorBalaTexto.text);
	}
}
