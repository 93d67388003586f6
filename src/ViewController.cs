/*
 * Drives a path-following vehicle's animation, steering visuals and audio. Speed changes arrive
 * through the SpeedProcessor ChangeSpeed event and set animator parameters. Update aims the
 * steering rule and front wheels at a point 2 units ahead on the loft curve and tunes the engine
 * audio. Triggers call the public methods for drift, jump, fly, wheels and ending sound.
 * Coroutines time these: drift restarts, jump-flag resets, a music fade and a self-repeating chain
 * of drive sounds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Вид управления анимацией и движением объекта
/// </summary>
public class ViewController : MonoBehaviour
{
    private string move="move";
    private string stay="stay";
    private string jump="jump";
    private string landing="landing";
    private string jolting="jolting";
    private string whenFly="fly";

    public SpeedProcessor SpeedProc;
	public bool loft;
	public MegaPathFollow megaPathFolow;
	public MegaWalkLoft megaLoftFolow;
    public Animator animator;
    public float waitTimeForBornout = 0.5f;
	
    public Transform gravity;
    
    public Transform ForwardWheelLeft;
	public Transform ForwardWheelRight;
	public Transform Rule;
	public List<Animator> wheels;


	private bool startEngineSound;
	float startMoveAnimationSpeed = 5;
	float maxMoveAnimationSpeed = 50;
	public bool noBornOut;
	private Vector3 lastForward;
	private Vector3 nextPoint;
	float ruleAngle=40;
	float wheelAngle=25;
	Vector3 ruleAngleStart;
	float nextLookPointDistance=2;
	//музыка играет пока живём:)
	public AudioSource mainMusic;
	public AudioSource soundEndObject;
	bool soundEnd;
	public AudioSource engineAudio;

	private float timeToWait;
	bool jumping=false;
	public List<AudioSource> landingAudios;
	public AudioSource[] audioSources;
    private void Start()
    {
        SpeedProc.ChangeSpeed += ifChangeSpeed;
		lastForward=gameObject.transform.forward;
        if(!noBornOut)StartCoroutine(bornOut());
		
		// Saved so that steering changes only z and keeps the rule's original x and y.
		ruleAngleStart=Rule.localRotation.eulerAngles;
    }

    private void ifChangeSpeed(float speed)
    {
        foreach (Animator wheel in wheels)
        {
            // Wheel animation speed reaches 1 at speed 30, e.g. 15 gives 0.5.
            wheel.SetFloat("speed", Mathf.Min(1,speed/30));
        }
        if (speed>startMoveAnimationSpeed)
        {
            // Jolting intensity is 0 at speed 5 and reaches 1 at 55, e.g. speed 30 gives 0.5.
            animator.SetFloat(jolting, Mathf.Min(1,(speed-startMoveAnimationSpeed)/maxMoveAnimationSpeed));
            animator.SetBool(move, true);
            animator.SetBool(stay, false);
        }
        else
        {
            animator.SetBool(stay, true);
            animator.SetBool(move, false);
        }

		// The flag ensures the self-repeating soundDrive chain starts only once.
		if(!startEngineSound&&speed>startMoveAnimationSpeed){
			startEngineSound=true;
			StartCoroutine(soundDrive());
		}
    }

    void Update()
    {
		checkRuleAndWheels();
		SoundEngine();
    }

	bool getNextForward(){
		Vector3 posOnCurve = Vector3.zero;
		Vector3 tangent = Vector3.zero;
		Vector3 up = Vector3.zero;
		Vector3 scale = Vector3.zero;

		
		MegaLoftLayerSimple layer=(MegaLoftLayerSimple)megaLoftFolow.surfaceLoft.Layers[megaLoftFolow.surfaceLayer];
		float lookDistance=megaLoftFolow.distance+nextLookPointDistance;
		float len = layer.layerPath.splines[layer.curve].length;
		// alpha is the look point as a fraction of the spline length.
		float alpha=lookDistance/len;
		// Returns false when the look point would reach or pass the curve end. With len 100 and
		// distance 98 it returns false and steering stays unchanged.
		if(len>megaLoftFolow.distance+nextLookPointDistance){

			Vector3 posalpha=layer.GetPosAndFrame(megaLoftFolow.surfaceLoft,megaLoftFolow.crossalpha,alpha,megaLoftFolow.tangent,out posOnCurve,out tangent,out up,out scale);
			nextPoint=layer.transform.TransformPoint(posalpha);
			return true;
		}
		else{
			return false;
		}
	}
	void checkRuleAndWheels(){
		if(getNextForward()){
			var delta =(nextPoint-transform.position).normalized;
			float angleNext= Vector3.Angle(delta,gameObject.transform.right);

			// The angle to the right vector minus 90 gives a signed turn: 0 when the point is
			// straight ahead and positive when it lies to the left.
			angleNext-=90;
			float angleRule=Rule.localRotation.eulerAngles.z;

			// Euler angles come back in 0..360, so they are folded into -180..180 before comparing
			// with the limits.
			if(angleRule>=180)angleRule-=360;
			
			float angleWheel=ForwardWheelLeft.localRotation.eulerAngles.y;
			if(angleWheel>=180)angleWheel-=360;
			if(angleNext>0){
				// Rotation continues only while inside the ±40 rule and ±25 wheel limits. Each
				// frame it blends halfway to the target, e.g. angleNext 4 aims the rule at z -10
				// and the wheels at y -8.
				if(angleRule>-ruleAngle)Rule.localRotation=Quaternion.Lerp(Quaternion.Euler(ruleAngleStart.x,ruleAngleStart.y,-angleNext*2.5f),Rule.localRotation,0.5f);
				if(angleWheel>-wheelAngle){
					angleNext*=2;
					ForwardWheelLeft.localRotation=Quaternion.Lerp(Quaternion.Euler(0,-angleNext,0),ForwardWheelLeft.localRotation,0.5f);
					// The right wheel simply copies the left wheel's rotation.
					ForwardWheelRight.localRotation=ForwardWheelLeft.localRotation;
				}

			}else{
				if(angleRule<ruleAngle)Rule.localRotation=Quaternion.Lerp(Quaternion.Euler(ruleAngleStart.x,ruleAngleStart.y,-angleNext*2.5f),Rule.localRotation,0.5f);
				if(angleWheel<wheelAngle){
					angleNext*=2;
					ForwardWheelLeft.localRotation=Quaternion.Lerp(Quaternion.Euler(0,-angleNext,0),ForwardWheelLeft.localRotation,0.5f);
					ForwardWheelRight.localRotation=ForwardWheelLeft.localRotation;
				}
			}
		}

	
	}




	public void FlyAnimation(bool fly)
	{
		animator.SetBool(whenFly, fly);
	}
	/// <summary>
	/// Intro sequence: drift one way, 0.8 s later the other way, 0.8 s later stop.
	/// </summary>
	IEnumerator bornOut()
	{
		yield return new WaitForSeconds(waitTimeForBornout);
		Drift(-1);
		yield return new WaitForSeconds(0.8f);
		Drift(1);
		yield return new WaitForSeconds(0.8f);
		exitDrift();
	}

	public void Drift(float drift)
    {
		// If a drift is already active, it is exited and restarted 0.42 s later, when makeDrift is
		// false and this else branch runs.
		if(animator.GetBool("makeDrift")==true){
			StartCoroutine(makeDriftIfNotExit( drift));

		}else{
			
			Debug.Log("StartDrift");
			animator.SetFloat("drift",drift);
			animator.SetBool("makeDrift",true);
		}
	}
	public void exitDrift()
	{
		
		animator.SetBool("makeDrift",false);
	}
	IEnumerator makeDriftIfNotExit(float drift){
		exitDrift();
		yield return new WaitForSeconds(0.42f);
		Drift(drift);
	}
	public void WheelsLeft(bool on){
		
		animator.SetBool("WheelsLeft",on);
	}
	public void WheelsRight(bool on){

		animator.SetBool("WheelsRight",on);
	}
	public void endSound(){
		soundEndObject.Play();
		// soundEnd stops the soundDrive chain at its next step.
		soundEnd=true;
		foreach(AudioSource _audio in audioSources){
			_audio.Stop();
		}
	}
	public void MusicSlowlyVolumeDown(){
		StartCoroutine(slowMainMusic());
	}
	IEnumerator slowMainMusic(){
		yield return new WaitForSeconds(0.1f);
		// Lowers volume by 0.05 every 0.1 s while above zero, so a fade from 1.0 takes about 2 s.
		// Each step starts a new coroutine.
		if(mainMusic.volume>0){
		mainMusic.volume-=0.05f;
		StartCoroutine(slowMainMusic());
		}
		
	}
	IEnumerator soundDrive(){
		yield return new WaitForSeconds(timeToWait);
		if(!soundEnd){
			// The integer Range excludes 3, picking index 0, 1 or 2 of audioSources.
			int index=UnityEngine.Random.Range(0,3);
		
			float speed=0;
	
			if(loft){
				speed=megaLoftFolow.speed;
			}else{
				speed=megaPathFolow.speed;
			}
			// Pitch is 0.7 + speed/100 + up to 0.3 random, so speed 50 gives 1.2–1.5.
			audioSources[index].pitch=(0.7f+speed/100+UnityEngine.Random.value*0.3f);
			audioSources[index].time=0;
			audioSources[index].Play();
			// The next clip starts 0.5 s before this one ends. The first wait is 0, since
			// timeToWait starts unset.
			timeToWait=(audioSources[index].clip.length-0.5f);
			StartCoroutine(soundDrive());
		}


	}
	private void	SoundEngine(){
		float value=megaLoftFolow.speed/30;
		if(megaLoftFolow.enabled){
			// value is speed/30. Volume eases toward it, clamped to 0.25–2. Pitch eases toward
			// twice it, capped at 2.5 below speed 40 and at 2 from 40 up, e.g. speed 45 gives a
			// pitch target of 2.
			engineAudio.audio.volume=Mathf.Lerp(engineAudio.audio.volume,Mathf.Clamp(value,0.25f,2),Time.deltaTime*5);
			if(megaLoftFolow.speed<40)engineAudio.audio.pitch=Mathf.Lerp(engineAudio.audio.pitch,Mathf.Clamp(value*2,1f,2.5f),Time.deltaTime*5);
			else engineAudio.audio.pitch=Mathf.Lerp(engineAudio.audio.pitch,Mathf.Clamp(value*2,1f,2f),Time.deltaTime*5);
		}
	}
	public void makeJump(bool endJump){
		// A landing clip is chosen even when starting a jump, though it is played only on landing.
		AudioSource landAudio=landingAudios[UnityEngine.Random.Range(0,landingAudios.Count)];
		jumping=!endJump;
		if(endJump==false)
		{
			animator.SetBool(jump, true);
		}else{
			animator.SetBool(landing,true);
			landAudio.time=0;
			landAudio.Play();
		}
		StartCoroutine(stopjumping());
		}
	/// <summary>
	/// Clears both jump and landing after 0.5 s, so each acts as a short pulse.
	/// </summary>
	IEnumerator stopjumping(){
		yield return new WaitForSeconds(0.5f);
		animator.SetBool(jump,false);
		animator.SetBool(landing,false);
	}
	
}
