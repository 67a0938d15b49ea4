/*
 * Fires shells from the cannon, one per round: golaCount is set to 1 on Start and on GameManager's
 * OnPlayerBallReset, and Fire does nothing while it is 0. Wins counted from OnPlayerBallWin decide
 * the shell type. Every fifth win brings the power shell, with its own nozzle fire and sound and a
 * persisted count for achievements. With pregenerate set, the next shell is spawned ahead of time
 * as a kinematic child of spawnPoint and Fire only releases it; otherwise Fire spawns it.
 */
using UnityEngine;

public class CannonFire : MonoBehaviour
{
	[SerializeField]
	private Transform spawnPoint;
	
	[SerializeField]
	private GameObject cannonBall;
	
	[SerializeField]
	private GameObject cannonBall2;
	
	[SerializeField]
	private ParticleSystem nozzleFire;
	
	[SerializeField]
	private ParticleSystem nozzleFire2;
	
	[SerializeField]
	private Animator anim;
	
	[SerializeField]
	private GameObject shellFireParticles;
	
	[SerializeField]
	private float speed = 5f;
	
	[SerializeField]
	private bool pregenerate;
	
	private int golaCount = 1;
	
	private int winCount;
	
	private int shellOnFireCount;
	
	private CannonAudioControl cac;
	
	private GameObject ball;
	
	private Rigidbody[] ballRbs;
	
	/// <summary>
	/// Exposes the impulse that Fire applies to each shell rigidbody.
	/// </summary>
	public float shellForce {
		get {
			return speed;
		}
	}

	public int GolaCount {
		get {
			return golaCount;
		}
	}

	public bool IsPoweringUp {
		get {
			// True only for a nonzero multiple of 5: winCount 5 or 10 gives true, and 0 or 6 gives
			// false.
			if (winCount % 5 != 0 || winCount == 0) {
				return false;
			} else {
				return true;
			}
		}
	}

	private void OnEnable ()
	{
		GameManager.OnPlayerBallReset += ResetBallCount;
		// IncreaseWinCount is added before GenerateNewBall, so a pregenerated shell is picked with
		// the new win already counted.
		GameManager.OnPlayerBallWin += IncreaseWinCount;
		GameManager.OnPlayerBallWin += GenerateNewBall;
	}

	private void OnDisable ()
	{
		GameManager.OnPlayerBallReset -= ResetBallCount;
		GameManager.OnPlayerBallWin -= IncreaseWinCount;
		GameManager.OnPlayerBallWin -= GenerateNewBall;
	}

	private void GenerateNewBall ()
	{
		if (pregenerate) {

			if (winCount % 5 != 0 || winCount == 0) {
				ball = Instantiate (cannonBall, spawnPoint.position, spawnPoint.rotation) as GameObject;
			} else {
				ball = Instantiate (cannonBall2, spawnPoint.position, spawnPoint.rotation) as GameObject;
			}

			ballRbs = ball.GetComponentsInChildren<Rigidbody> ();
			foreach (Rigidbody rb in ballRbs) {
				// Kinematic keeps the waiting shell still at the spawn point until Fire releases
				// it.
				rb.isKinematic = true;
			}

			ball.transform.SetParent (spawnPoint);
		}
	}

	private void ResetBallCount ()
	{
		golaCount = 1;
	}

	private void IncreaseWinCount ()
	{
		winCount++;
	}

	private void Start ()
	{
		cac = GetComponent<CannonAudioControl> ();
		golaCount = 1;
		// Restores the stored count of power shells, so achievement thresholds accumulate across
		// sessions.
		shellOnFireCount = EncryptedPlayerPrefs.GetInt ("BC");
		GenerateNewBall ();
	}

	public void Fire ()
	{
		if (golaCount > 0) {
			if (winCount % 5 != 0 || winCount == 0) {

				if (!pregenerate) {
					ball = Instantiate (cannonBall, spawnPoint.position, spawnPoint.rotation) as GameObject;
				}

				nozzleFire.Play ();
				if (EncryptedPlayerPrefs.GetInt ("FX") == 0) {
					cac.fire.Play ();
					Debug.Log ("gola count = " + golaCount);
				}
			} else {

				if (!pregenerate) {
					ball = Instantiate (cannonBall2, spawnPoint.position, spawnPoint.rotation) as GameObject;
				}

				nozzleFire2.Play ();
				if (EncryptedPlayerPrefs.GetInt ("FX") == 0) {
					cac.fire2.Play ();
					cac.powerUp.Stop ();
				}

				//Count shell on fire
				shellOnFireCount++;
				EncryptedPlayerPrefs.SetInt ("BC", shellOnFireCount);

				//Update shell on fire achievements
				UpdateAchievements ();

				//Stop the flame particle
				ParticleSystem[] particles = shellFireParticles.GetComponentsInChildren<ParticleSystem> ();
				foreach (ParticleSystem ps in particles) {
					ps.Stop ();
				}
			}

			// Detaches the shell from spawnPoint and gives every rigidbody an impulse of speed
			// along its own forward axis.
			ball.transform.SetParent (null);
			ballRbs = ball.GetComponentsInChildren<Rigidbody> ();
			foreach (Rigidbody rb in ballRbs) {
				rb.isKinematic = false;
				rb.AddRelativeForce (0f, 0f, speed, ForceMode.Impulse);

				if (rb.GetComponentInChildren<TrailRenderer> ()) {
					rb.GetComponentInChildren<TrailRenderer> ().enabled = true;
				}

				ParticleSystem ps = rb.GetComponentInChildren<ParticleSystem> ();
				if (ps) {
					ps.Play ();
				}
			}

			//decrement gola (shell) counter
			golaCount--;

			anim.SetTrigger ("FIRE");
		}
	}

	/// <summary>
	/// Each call requests every threshold already reached, so at 7 shells both the 1 and the 5
	/// achievements are requested again.
	/// </summary>
	private void UpdateAchievements ()
	{
		if (shellOnFireCount >= 1) {
			GooglePlayManager.Instance.UnlockAchievement ("achievement_shell_on_fire_1");
		}
		if (shellOnFireCount >= 5) {
			GooglePlayManager.Instance.UnlockAchievement ("achievement_shell_on_fire_5");
		}
		if (shellOnFireCount >= 10) {
			GooglePlayManager.Instance.UnlockAchievement ("achievement_shell_on_fire_10");
		}
	}
}
