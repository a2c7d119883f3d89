/*
 * Jitters the camera's local position around the position captured on enable while shake is
 * positive, then snaps it back. The shake methods set preset durations and amplitudes.
 */
using UnityEngine;

public class CameraShake : Singleton<CameraShake> 
{
	public Transform camTransform;
	
	public float shake;
	public float shakeAmount = 0.15f;
	public float decreaseFactor = 1.5f;
	
	Vector3 originalPos;
	
	void Awake()
	{
		if (camTransform == null) 
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}
	
	void Update()
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			
			// Unscaled time keeps the decay running when the time scale is zero; shake 0.5 with
			// factor 1.5 lasts about 0.33 seconds.
			shake -= Time.unscaledDeltaTime * decreaseFactor;
		} 
		else 
		{
			shake = 0;
			camTransform.localPosition = originalPos;
		}
	}

	public void shakeCam () 
	{
		shake = 0.1f;
		shakeAmount = 0.1f;
	}
	
	public void shakeSkill01 () 
	{
		shake = 0.5f;
		shakeAmount = 0.2f;
	}
	
	public void shakeSkill02 () 
	{
		shake = 0.6f;
		shakeAmount = 0.25f;
	}
	
	public void shakeSkill03 () 
	{
		shake = 0.3f;
		shakeAmount = 0.25f;
	}
	
	public void shakeSkill04 () 
	{
		shake = 0.15f;
		shakeAmount = 0.15f;
	}
}
