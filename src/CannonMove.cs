/*
 * Drives the cannon forward to the next castle after each GameManager OnPlayerBallWin. The target
 * z is advanced by an aspect-dependent step, iTween moves the cannon there after a one-second
 * delay, and ResetCannon runs when the move completes. Wheel animation, sound and dust start after
 * the same delay. On a power-up round the power-up sound and the shell flame particles also begin.
 */
using UnityEngine;
using System.Collections;

public class CannonMove : MonoBehaviour
{
	private Transform myTransform;

	private Vector3 currentPosition;

	[SerializeField]
	private Animator anim;

	[SerializeField]
	private ParticleSystem[] wheelDusts;

	[SerializeField]
	private GameObject shellFireParticles;

	private CannonAudioControl cac;
	
	private CannonFire cannonFire;

	private float offsetZ = 1.6f;

	private void Awake ()
	{
		myTransform = transform;
	}

	private void Start ()
	{
		cac = GetComponent<CannonAudioControl> ();
		cannonFire = GetComponent<CannonFire> ();
		currentPosition = myTransform.position;
	}

	private void OnEnable ()
	{
		GameManager.OnPlayerBallWin += MoveToNextCastle;
	}

	private void OnDisable ()
	{
		GameManager.OnPlayerBallWin -= MoveToNextCastle;
	}

	private void MoveToNextCastle ()
	{
		Vector3 nextPos = currentPosition;
		// GetOffsetZ must run first, because it overwrites offsetZ for the current screen aspect.
		GetOffsetZ ();
		nextPos.z += offsetZ;

		StartCoroutine (RotateWheels ());

		iTween.MoveTo (gameObject, iTween.Hash ("position", nextPos, 
			"time", 2.2f, "delay", 1f, "easetype", 
			iTween.EaseType.easeInOutQuad, "oncomplete", "ResetCannon"));

		// The target, not the mid-tween position, becomes the base for the next move.
		currentPosition = nextPos;

		if (cannonFire.IsPoweringUp) {
			if (EncryptedPlayerPrefs.GetInt ("FX") == 0) {
				cac.powerUp.Play ();
			}

			ParticleSystem[] particles = shellFireParticles.GetComponentsInChildren<ParticleSystem> ();
			foreach (ParticleSystem ps in particles) {
				ps.Play ();
			}
		}
	}

	private IEnumerator RotateWheels ()
	{
		// The one-second wait lines the wheel effects up with the one-second delay on the move.
		yield return new WaitForSeconds (1f);
		anim.enabled = true;
		anim.SetTrigger ("WHEEL");
		anim.SetBool ("AIM", false);
		if (EncryptedPlayerPrefs.GetInt ("FX") == 0) {
			cac.wheel.Play ();
		}
		foreach (ParticleSystem dust in wheelDusts) {
			dust.Play ();
		}
	}

	private void ResetCannon ()
	{
		GameManager.PlayerReset ();
		cac.wheel.Stop ();
		foreach (ParticleSystem dust in wheelDusts) {
			dust.Stop ();
		}
	}

	private void GetOffsetZ ()
	{
		int aspect = ScreenAspect.GetScreenAspectIndex ();
		
		// An index outside 0-4 keeps the previous step, which starts at 1.6.
		switch (aspect) {
		case 0:
			offsetZ = 2.1f;
			break;
		case 1:
			offsetZ = 1.96f;
			break;
		case 2:
			offsetZ = 1.88f;
			break;
		case 3:
			offsetZ = 1.76f;
			break;
		case 4:
			offsetZ = 1.7f;
			break;
		}
	}
}
