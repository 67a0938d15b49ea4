/*
 * Keeps one persistent instance that stops the screen sleeping and, on Escape in the Company scene
 * or on the Main home screen, freezes time and raises the quit prompt. ButtonResume reverses both;
 * ButtonQuit exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitOnEscape : MonoBehaviour {


	 [SerializeField]
	private Animator anim;

	public static QuitOnEscape quitEscape = null;


	void Awake(){

		if (quitEscape == null) {
			quitEscape = this;
			DontDestroyOnLoad (gameObject);
		} else {
			// A copy arriving with a reloaded scene is removed so the static keeps the first
			// instance.
			Destroy(gameObject);
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;


	}
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			if ((SceneManager.GetActiveScene ().name == "Company") ||
		   ((SceneManager.GetActiveScene ().name == "Main") && CannonMemory.willShowHomeScreen)) {

				Time.timeScale = 0f;
				anim.SetBool ("COME",true);
			} 
		}
	}



	 public void ButtonQuit(){
		Application.Quit();
	  }

	 public void ButtonResume(){
		anim.SetBool ("COME",false);
		Time.timeScale = 1f;


		}

	}
