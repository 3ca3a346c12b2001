/*
 * Spawns projectile prefabs at posicaoBala and plays per-weapon animation, muzzle particles and
 * sound, while tracking one ammo count. The weapon in use is read from the PlayerPrefs key "arma"
 * on every call, and Start resets that key to "pistola". SetTriggerState fires once when the
 * trigger is pressed, and FixedUpdate keeps calling FireBullet while it stays held. FireBullet
 * throttles by shotInterval and, when empty, calls Reload. Reload refills the count and clears
 * podeAtirar, which the permitirAtirar coroutine sets back to true 1.75 s later. Start must run
 * first, because it registers the clip names that the other methods play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;


// Attach this to a gun object to make it fire projectiles

[Serializable]
[AddComponentMenu("ControlFreak-Demos-JS/GunJS")]
public class GunJS : MonoBehaviour
{
    public AudioClip shotSound;
    public AudioClip shootgunSound;
    public AudioClip Mp5FireSound;
    public AudioClip emptySound;
    public AudioClip reloadSound;
    private Boolean isFiring;
    /// <summary>
    /// Minimum seconds between accepted FireBullet calls; FireBullet overwrites it with 0.35 for
    /// shootgun and 0.10 for mp5.
    /// </summary>
    public Single shotInterval = 0.175f;
    /// <summary>
    /// Time.time of the last call that passed the interval check, whether it fired or triggered a
    /// reload.
    /// </summary>
    private Single lastShotTime;
    public Boolean unlimitedAmmo;
    public Int32 bulletCapacity = 60;
    /// <summary>
    /// A single count shared by all three weapons; Reload restores it to bulletCapacity.
    /// </summary>
    public Int32 bulletCount = 60;
    public Transform projectileOrigin;
    public ParticleSystem muzzlePistolaObject;
    public ParticleSystem muzzleMP5Object;
    public ParticleSystem muzzleShotgunObject;
    public GameObject reloadImage;
    public Text contadorBalaTexto;
    public GameObject maoArma;
    public GameObject maoShootgun;
    public GameObject maoMP5;
    public AnimationClip atirarAni;
    public AnimationClip reloadAni;
    /// <summary>
    /// Set to false by Reload and back to true by permitirAtirar; while false, FireBullet spends no
    /// ammo and spawns nothing.
    /// </summary>
    public Boolean podeAtirar =true;
    public AnimationClip atirarShootgun;
    public AnimationClip reloadShootgun;
    public AnimationClip atirarMP5;
    public AnimationClip reloadMP5;
    public GameObject bulletPref;
    public GameObject shootgunBullet;
    public GameObject posicaoBala;
    
    public virtual void  Start() 
    {        
        // Every session starts on pistola; any other code that writes "arma" switches the weapon
        // for all later calls.
        PlayerPrefs.SetString("arma","pistola");
        // These names must match the strings used with Play and the animation indexer; an
        // unregistered name makes animation["reload"] return null.
        maoArma.animation.AddClip(atirarAni,"atirar");
        maoArma.animation.AddClip(reloadAni,"reload");
        
        maoShootgun.animation.AddClip(atirarShootgun,"atirarShootgun");
        maoShootgun.animation.AddClip(reloadShootgun,"reloadShootgun");

        maoMP5.animation.AddClip(atirarMP5,"atirarMP5");
        maoMP5.animation.AddClip(reloadMP5,"reloadMP5");        

        maoArma.animation.Play("atirar");
        this.isFiring = false;
    }
    
    public virtual void  SetTriggerState(Boolean fire) 
    {
        // Only a change of state acts, so repeated calls with the same value do nothing; a press
        // fires at once instead of waiting for the next physics step.
        if (fire != this.isFiring) 
        {
            this.isFiring = fire;
            if (fire)
                this.FireBullet();
        }
    }
    
    public virtual void  FixedUpdate() 
    {
        // Runs every physics step while held; with a 0.02 s fixed step and shotInterval 0.175, the
        // first step past the interval is the 9th, so shots come about every 0.18 s.
        if (this.isFiring)
            this.FireBullet();
    }
    
    public virtual void  Reload() 
    {
        // The refill is immediate; the animation and the coroutine only delay firing through
        // podeAtirar.
        this.bulletCount = this.bulletCapacity;
        
        reloadImage.gameObject.SetActive(false);
        contadorBalaTexto.text = RuntimeServices.op_Addition(this.bulletCount.ToString(),"/20");
        // Without an AudioSource or reloadSound, this whole block is skipped, so no animation
        // plays and podeAtirar stays as it was.
        if (this.audio != null && this.reloadSound != null) 
        {
            if(PlayerPrefs.GetString("arma") == "pistola")
            {
                podeAtirar  = false;
                // Plays the clip at 1.5x speed, but the firing lock still lasts the fixed 1.75 s
                // in permitirAtirar.
                maoArma.animation["reload"].speed = 1.5f;
                maoArma.animation.Play("reload");   
                StartCoroutine(permitirAtirar());
                this.audio.loop = false;
                this.audio.PlayOneShot(this.reloadSound);
            }
            if(PlayerPrefs.GetString("arma") == "shootgun")
            {
                podeAtirar  = false;
                maoShootgun.animation["reloadShootgun"].speed = 1.5f;
                maoShootgun.animation.Play("reloadShootgun");
                StartCoroutine(permitirAtirar());
                this.audio.loop = false;
                this.audio.PlayOneShot(this.reloadSound);
            }
            if(PlayerPrefs.GetString("arma") == "mp5")
            {
                podeAtirar  = false;
                maoMP5.animation["reloadMP5"].speed = 1.5f;
                maoMP5.animation.Play("reloadMP5");
                StartCoroutine(permitirAtirar());
                this.audio.loop = false;
                this.audio.PlayOneShot(this.reloadSound);
            }
        }
    }
    
    public virtual void  FireBullet() 
    {
        // Example: with lastShotTime 2.00 and shotInterval 0.175, a call at 2.10 returns and a
        // call at 2.18 proceeds.
        if (Time.time - this.lastShotTime < this.shotInterval) return;
        // Stamped before the ammo check, so empty-gun attempts are also limited to one reload per
        // interval.
        this.lastShotTime = Time.time;
        
        //Se houver municao ele atira, senao da reload        
        if (this.unlimitedAmmo || this.bulletCount > 0) 
        {
            // Shots also need podeAtirar and an assigned projectileOrigin, but bullets spawn at
            // posicaoBala. With unlimitedAmmo the count is not spent.
            if (this.projectileOrigin != null && podeAtirar) 
            {   
                //Se a arma escolhida for a pistola
                if(PlayerPrefs.GetString("arma") == "pistola")
                {
                    maoArma.animation.Stop("atirar");
                    maoArma.animation.Play("atirar");
                    this.muzzle();
                    UnityEngine.Object.Instantiate(this.bulletPref, posicaoBala.transform.position, posicaoBala.transform.rotation);
                    // Each shot spends one bullet whichever weapon fires.
                    if (!this.unlimitedAmmo) this.bulletCount--;
                    
                    contadorBalaTexto.text = RuntimeServices.op_Addition(this.bulletCount.ToString(),"/20");                   
                }
                
                //Se a arma escolhida for a Shootgun
                if(PlayerPrefs.GetString("arma") == "shootgun")
                {                    
                    // The check above has already used the old interval, so 0.35 applies from the
                    // next call.
                    shotInterval = 0.35f;  
                    maoShootgun.animation.Stop("atirarShootgun");
                    maoShootgun.animation.Play("atirarShootgun");
                    this.muzzleShootgun();
                    UnityEngine.Object.Instantiate(this.shootgunBullet, posicaoBala.transform.position, posicaoBala.transform.rotation);
                    if (!this.unlimitedAmmo) this.bulletCount--;
                    
                    contadorBalaTexto.text = RuntimeServices.op_Addition(this.bulletCount.ToString(),"/20");                    
                }
                
                //Se a arma escolhida for a MP5
                if(PlayerPrefs.GetString("arma") == "mp5")
                {                    
                    shotInterval = 0.10f;  
                    maoMP5.animation.Stop("atirarMP5");
                    maoMP5.animation.Play("atirarMP5");
                    this.muzzleMP5();
                    UnityEngine.Object.Instantiate(this.bulletPref, posicaoBala.transform.position, posicaoBala.transform.rotation);
                    if (!this.unlimitedAmmo) this.bulletCount--;
                    
                    contadorBalaTexto.text = RuntimeServices.op_Addition(this.bulletCount.ToString(),"/20");                    
                }
                
                //Se a arma escolhida for a pistola
                if (this.audio != null && this.shotSound != null && PlayerPrefs.GetString("arma") == "pistola") 
                {
                    this.audio.loop = false;
                    this.audio.PlayOneShot(this.shotSound);
                }
                
                //Se a arma escolhida for a Shootgun
                if (this.audio != null && this.shootgunSound != null && PlayerPrefs.GetString("arma") == "shootgun") 
                {
                    this.audio.loop = false;
                    this.audio.PlayOneShot(this.shootgunSound);
                }
                
                //Se a arma escolhida for a MP5
                if (this.audio != null && this.Mp5FireSound != null && PlayerPrefs.GetString("arma") == "mp5") 
                {
                    this.audio.loop = false;
                    this.audio.PlayOneShot(this.Mp5FireSound);
                }
            }
        }
        else 
        {
            reloadImage.gameObject.SetActive(true);
            this.Reload();
            // PlayOneShot does not cut off earlier one-shots, so this plays over the reload sound
            // started inside Reload.
            if (this.audio != null && this.emptySound != null) 
            {
                this.audio.loop = false;
                this.audio.PlayOneShot(this.emptySound);
            }
        }
    }
    
    /// <summary>
    /// Each muzzle method plays its own particle system, so the matching field must be assigned.
    /// </summary>
    public virtual void  muzzle() 
    {
        muzzlePistolaObject.Play();
    }
        
    public virtual void muzzleShootgun() 
    {
        muzzleShotgunObject.Play();
    }
    
    public virtual void  muzzleMP5() 
    {
        muzzleMP5Object.Play();
    }
    
    /// <summary>
    /// Each Reload starts its own coroutine; if an earlier one is still waiting, it sets podeAtirar
    /// to true at its own deadline.
    /// </summary>
    public virtual IEnumerator permitirAtirar()
    {
        yield return new WaitForSeconds(1.75f);
        
        podeAtirar = true;
    }
    
    public virtual void  Main() 
    {
    }
}
