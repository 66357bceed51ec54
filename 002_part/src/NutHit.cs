/*
 * Runs a touch-driven nut-tapping game from one component. Taps on tagged objects lead to menu
 * actions, scoring or game over across two modes: a lives-based classic level and a countdown time
 * level. The same code shows and hides the pause, music and sound GUI buttons. Update casts a ray
 * for each new touch and dispatches on the collider tag, often through Invoke so the action runs
 * after a delay; FixedUpdate runs the time level's clock, and OnTriggerEnter takes classic lives.
 * The flags classicLevelActive and timeLevelActive gate scoring and the clock, and pausing clears
 * them while Time.timeScale is 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class NutHit : MonoBehaviour
{
	public GameObject ads;

	public int touch;

	private Ray ray;

	private RaycastHit rayHit;

	/// <summary>
	/// Passed as the argument of every menuNutDestroy message; nothing else in this class reads it.
	/// </summary>
	public int NutDammage = 100;

	/// <summary>
	/// Argument of the ApplyDammage and ChestNut messages sent to tapped game nuts.
	/// </summary>
	public int TheDammage = 100;

	public GUIText time;

	/// <summary>
	/// Countdown state for the time level: each time round starts at Minutes 1 and Seconds 30, and
	/// FixedUpdate counts it down.
	/// </summary>
	public float Seconds = 30;

	public float Minutes = 1;

	public bool timeLevelActive;

	public bool classicLevelActive;

	public GameObject ClassicgameOver;

	public GameObject TimegameOver;

	/// <summary>
	/// Lives left in classic mode, reset to 3 at each classic start; OnTriggerEnter lowers it and
	/// paints the three icons with lifeG or lifeR.
	/// </summary>
	public int life = 3;

	public GUITexture life1;

	public GUITexture life2;

	public GUITexture life3;

	public Texture2D lifeG;

	public Texture2D lifeR;

	public GUITexture ResumeButton;

	public GUITexture RestartButton;

	public GUITexture PauseGame;

	public GUITexture QuitButton;

	/// <summary>
	/// Pause flag for the classic level only; timePaused is the separate flag for the time level's
	/// pause menu.
	/// </summary>
	public bool paused;

	/// <summary>
	/// Scratch array reused by the restart and quit methods to hold objects found by tag before
	/// destroying them.
	/// </summary>
	public GameObject[] deleteAll;

	public GUITexture timeResumeButton;

	public GUITexture timeRestartButton;

	public GUITexture timePauseGame;

	public GUITexture timeQuitButton;

	public bool timePaused;

	/// <summary>
	/// Static, so all NutHit instances share one classic score; it is reset in Start and at each
	/// classic start or restart.
	/// </summary>
	[NonSerialized]
	public static int score;

	public GUIText scoregui;

	/// <summary>
	/// Loaded in Start; the best-score labels read PlayerPrefs directly instead of this field.
	/// </summary>
	public int HighScore;

	public GUIText GUIHighScore;

	public GUIText classicEndScore;

	[NonSerialized]
	public static int timeScore;

	public GUIText timeScoregui;

	public int timeHightScore;

	public GUIText timeGuiHighScore;

	public GUIText timeEndScore;

	public GameObject gameLogo;

	public GUITexture GameOverGUI;

	public GameObject newBest;

	/// <summary>
	/// Latched true when a score beats the stored best and read by the game-over methods to show
	/// newBest; each level start, restart and quit clears it.
	/// </summary>
	public bool ifnewBest;

	public AudioClip music;

	/// <summary>
	/// musicMuted mutes only this object's own AudioSource, while soundMuted pauses the
	/// AudioListener, which halts every source that does not ignore listener pause.
	/// </summary>
	public bool musicMuted;

	public bool soundMuted;

	public GUITexture musicButton;

	public GUITexture soundsButton;

	public Texture2D musicTexture;

	public Texture2D MmusicTexture;

	public Texture2D soundTexture;

	public Texture2D MsoundTexture;

	public AudioClip nutLooseAudio;

	public AudioClip clockAlarm;

	public GameObject mainmenu;

	public GameObject submenu;

	public GameObject classicLevel;

	public GameObject timeLevel;

	public virtual void Awake()
	{
		// Seeds both best-score keys with 0 on first run, so the keys exist before any comparison
		// or label reads them.
		if (!PlayerPrefs.HasKey("ClassicHighScore"))
		{
			PlayerPrefs.SetInt("ClassicHighScore", 0);
		}
		if (!PlayerPrefs.HasKey("TimeHighScore"))
		{
			PlayerPrefs.SetInt("TimeHighScore", 0);
		}
	}

	public virtual void Start()
	{
		// The music loops on this object's AudioSource for the whole session; the music button
		// later only toggles mute.
		ads.SetActive(true);
		audio.loop = true;
		audio.clip = music;
		audio.Play();
		newBest.SetActive(false);
		// The pause menus of both modes start hidden; the level start methods enable only the
		// matching pause button.
		PauseGame.enabled = false;
		ResumeButton.enabled = false;
		RestartButton.enabled = false;
		QuitButton.enabled = false;
		timePauseGame.enabled = false;
		timeResumeButton.enabled = false;
		timeRestartButton.enabled = false;
		timeQuitButton.enabled = false;
		GameOverGUI.enabled = false;
		score = 0;
		HighScore = PlayerPrefs.GetInt("ClassicHighScore");
		timeScore = 0;
		timeHightScore = PlayerPrefs.GetInt("TimeHighScore");
	}

	/// <summary>
	/// The clock runs only while timeLevelActive is set; a Time.timeScale of 0 also stops
	/// FixedUpdate calls, and Time.deltaTime here is the fixed step.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (timeLevelActive)
		{
			// Worked example: from 1 : 30, Seconds falls to 0, then wraps to 59 and Minutes drops
			// to 0; after 59 more seconds Minutes is below 1, so the round ends after about 89
			// seconds in all.
			if (Seconds <= 0f)
			{
				Seconds = 59f;
				if (Minutes >= 1f)
				{
					Minutes -= 1f;
				}
				else
				{
					// TimeGameOver shows the final screen 4 seconds later, but the level is
					// hidden, the clock is pinned at 0 : 00 and GameOverGUI appears at once.
					// Clearing timeLevelActive keeps this branch from running again.
					Invoke("TimeGameOver", 4f);
					timeLevelActive = false;
					timeLevel.SetActive(false);
					Minutes = 0f;
					Seconds = 0f;
					time.text = Minutes.ToString("f0") + " : 0" + Seconds.ToString("f0");
					timeLevel.SetActive(false);
					timePauseGame.enabled = false;
					GameOverGUI.enabled = true;
					AudioSource.PlayClipAtPoint(nutLooseAudio, transform.position);
				}
			}
			else
			{
				Seconds -= Time.deltaTime;
			}
			// Pads single-digit seconds with a zero, judged on the rounded value to match the f0
			// output: 9.4 shows 0 : 09, while 9.6 rounds to 10 and shows 0 : 10.
			if (Mathf.Round(Seconds) <= 9f)
			{
				time.text = Minutes.ToString("f0") + " : 0" + Seconds.ToString("f0");
			}
			else
			{
				time.text = Minutes.ToString("f0") + " : " + Seconds.ToString("f0");
			}
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			// Each touch is handled on its own, so several fingers landing in one frame can each
			// trigger an action.
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began)
				{
					// The ray starts at the main camera and passes through the touch point; the
					// tag of the first collider hit picks the action.
					ray = Camera.main.ScreenPointToRay(touch.position);
					if (Physics.Raycast(ray, out rayHit))
					{
						// Each menu nut gets menuNutDestroy and its action runs 1.5 seconds later
						// through Invoke, which follows scaled time and so waits while timeScale
						// is 0.
						if (rayHit.collider.tag == "mwalnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("NewGame", 1.5f);
						}
						if (rayHit.collider.tag == "malmond")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("GoToGooglePlay", 1.5f);
						}
						if (rayHit.collider.tag == "mhazelnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("ExitGame", 1.5f);
						}
						if (rayHit.collider.tag == "salmond")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("TimeLevel", 1.5f);
						}
						if (rayHit.collider.tag == "swalnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("ClassicLevel", 1.5f);
						}
						if (rayHit.collider.tag == "shazelnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("BackToMainMenu", 1.5f);
						}
						// Enemy taps score only while the matching level flag is set, so taps
						// during a pause or after game over add nothing. Each point refreshes the
						// label and may raise the stored best.
						if (rayHit.collider.tag == "Classicenemy" && classicLevelActive)
						{
							rayHit.transform.SendMessage("ApplyDammage", TheDammage, SendMessageOptions.DontRequireReceiver);
							score++;
							scoregui.text = score.ToString();
							SetHighScoreClassic();
						}
						if (rayHit.collider.tag == "Timeenemy" && timeLevelActive)
						{
							rayHit.transform.SendMessage("ApplyDammage", TheDammage, SendMessageOptions.DontRequireReceiver);
							timeScore++;
							timeScoregui.text = timeScore.ToString();
							SetHighScoreTime();
						}
						// A chestnut tap ends a classic round at once: the level is hidden, the
						// overlay shows, and ClassicGameOver runs 4 seconds later.
						if (rayHit.collider.tag == "chestnut" && classicLevelActive)
						{
							AudioSource.PlayClipAtPoint(nutLooseAudio, transform.position);
							rayHit.transform.SendMessage("ChestNut", TheDammage, SendMessageOptions.DontRequireReceiver);
							classicLevelActive = false;
							classicLevel.SetActive(false);
							PauseGame.enabled = false;
							GameOverGUI.enabled = true;
							Invoke("ClassicGameOver", 4f);
						}
						if (rayHit.collider.tag == "calmond")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("GoToGooglePlay", 1.5f);
						}
						if (rayHit.collider.tag == "cwalnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("RetryClassicLevel", 1.5f);
						}
						if (rayHit.collider.tag == "chazelnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("BackToMainMenu", 1.5f);
						}
						if (rayHit.collider.tag == "talmond")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("GoToGooglePlay", 1.5f);
						}
						if (rayHit.collider.tag == "twalnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("RetryTimeLevel", 1.5f);
						}
						if (rayHit.collider.tag == "thazelnut")
						{
							rayHit.transform.SendMessage("menuNutDestroy", NutDammage, SendMessageOptions.DontRequireReceiver);
							Invoke("BackToMainMenu", 1.5f);
						}
					}
				}
				// Controls react only to a touch's Began phase, so a held finger does not repeat.
				if (touch.phase == TouchPhase.Began && PauseGame.HitTest(touch.position) && PauseGame.enabled && !paused)
				{
					Time.timeScale = 0f;
					paused = true;
					ResumeButton.enabled = true;
					RestartButton.enabled = true;
					QuitButton.enabled = true;
					PauseGame.enabled = false;
					musicButton.enabled = true;
					musicButton.transform.position = new Vector3(0.435f, 0.35f, 0f);
					soundsButton.enabled = true;
					soundsButton.transform.position = new Vector3(0.565f, 0.35f, 0f);
					timeLevelActive = false;
					classicLevelActive = false;
				}
				else if (touch.phase == TouchPhase.Began && PauseGame.HitTest(touch.position) && PauseGame.enabled)
				{
					Time.timeScale = 1f;
					paused = false;
					ResumeButton.enabled = false;
					RestartButton.enabled = false;
					QuitButton.enabled = false;
					PauseGame.enabled = true;
					timeLevelActive = true;
				}
				// The time level has its own pause button and menu with the same layout, tracked
				// by timePaused.
				if (touch.phase == TouchPhase.Began && timePauseGame.HitTest(touch.position) && timePauseGame.enabled && !timePaused)
				{
					Time.timeScale = 0f;
					timePaused = true;
					timeResumeButton.enabled = true;
					timeRestartButton.enabled = true;
					timeQuitButton.enabled = true;
					timePauseGame.enabled = false;
					musicButton.enabled = true;
					musicButton.transform.position = new Vector3(0.435f, 0.35f, 0f);
					soundsButton.enabled = true;
					soundsButton.transform.position = new Vector3(0.565f, 0.35f, 0f);
					timeLevelActive = false;
					classicLevelActive = false;
				}
				else if (touch.phase == TouchPhase.Began && timePauseGame.HitTest(touch.position) && timePauseGame.enabled)
				{
					Time.timeScale = 1f;
					timePaused = false;
					timeResumeButton.enabled = false;
					timeRestartButton.enabled = false;
					timeQuitButton.enabled = false;
					timePauseGame.enabled = true;
					timeLevelActive = true;
				}
				// Each audio button toggles on one tap: the first branch mutes and shows the muted
				// texture, and the else branch undoes it.
				if (touch.phase == TouchPhase.Began && musicButton.HitTest(touch.position) && musicButton.enabled && !musicMuted)
				{
					audio.mute = true;
					musicMuted = true;
					musicButton.texture = MmusicTexture;
				}
				else if (touch.phase == TouchPhase.Began && musicButton.HitTest(touch.position) && musicButton.enabled)
				{
					audio.mute = false;
					musicMuted = false;
					musicButton.texture = musicTexture;
				}
				if (touch.phase == TouchPhase.Began && soundsButton.HitTest(touch.position) && soundsButton.enabled && !soundMuted)
				{
					AudioListener.pause = true;
					soundMuted = true;
					soundsButton.texture = MsoundTexture;
				}
				else if (touch.phase == TouchPhase.Began && soundsButton.HitTest(touch.position) && soundsButton.enabled)
				{
					AudioListener.pause = false;
					soundMuted = false;
					soundsButton.texture = soundTexture;
				}
				// The quit handlers restore timeScale, clear that mode's nuts and return to the
				// main menu.
				if (touch.phase == TouchPhase.Began && QuitButton.HitTest(touch.position) && QuitButton.enabled)
				{
					ClassicQuit();
				}
				if (touch.phase == TouchPhase.Began && timeQuitButton.HitTest(touch.position) && timeQuitButton.enabled)
				{
					TimeQuit();
				}
				// Resume restores timeScale and the level flag, hides the pause menu and audio
				// buttons, and shows the pause button again.
				if (touch.phase == TouchPhase.Began && ResumeButton.HitTest(touch.position) && ResumeButton.enabled)
				{
					Time.timeScale = 1f;
					paused = false;
					classicLevelActive = true;
					ResumeButton.enabled = false;
					RestartButton.enabled = false;
					QuitButton.enabled = false;
					PauseGame.enabled = true;
					musicButton.enabled = false;
					soundsButton.enabled = false;
				}
				if (touch.phase == TouchPhase.Began && timeResumeButton.HitTest(touch.position) && timeResumeButton.enabled)
				{
					Time.timeScale = 1f;
					timePaused = false;
					timeLevelActive = true;
					timeResumeButton.enabled = false;
					timeRestartButton.enabled = false;
					timeQuitButton.enabled = false;
					timePauseGame.enabled = true;
					musicButton.enabled = false;
					soundsButton.enabled = false;
				}
				if (touch.phase == TouchPhase.Began && RestartButton.HitTest(touch.position) && RestartButton.enabled)
				{
					// timeScale goes back to 1 before the restart so the new round is not frozen.
					Time.timeScale = 1f;
					RestartGame();
				}
				if (touch.phase == TouchPhase.Began && timeRestartButton.HitTest(touch.position) && timeRestartButton.enabled)
				{
					Time.timeScale = 1f;
					TimeRestartGame();
				}
			}
		}
	}

	/// <summary>
	/// Swaps the main menu for the mode menu and hides the audio buttons, which BackToMainMenu
	/// shows again.
	/// </summary>
	public virtual void NewGame()
	{
		mainmenu.SetActive(false);
		submenu.SetActive(true);
		musicButton.enabled = false;
		soundsButton.enabled = false;
	}

	public virtual void GoToGooglePlay()
	{
		// Opens a fixed store address through the platform's URL handler.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public virtual void ExitGame()
	{
		Application.Quit();
	}

	/// <summary>
	/// Starting a classic round sets the flag that enables scoring and life loss, shows the level
	/// and its pause button, and shows the stored best. It also restores 3 green lives, zeroes the
	/// score and hides ads.
	/// </summary>
	public virtual void ClassicLevel()
	{
		classicLevelActive = true;
		submenu.SetActive(false);
		gameLogo.SetActive(false);
		classicLevel.SetActive(true);
		PauseGame.enabled = true;
		newBest.SetActive(false);
		ifnewBest = false;
		GUIHighScore.text = "Best :   " + PlayerPrefs.GetInt("ClassicHighScore");
		life = 3;
		life1.texture = lifeG;
		life2.texture = lifeG;
		life3.texture = lifeG;
		score = 0;
		scoregui.text = score.ToString();
		ads.SetActive(false);
	}

	/// <summary>
	/// Performs the same reset as ClassicLevel but also hides ClassicgameOver; the best label keeps
	/// what SetHighScoreClassic last wrote.
	/// </summary>
	public virtual void RetryClassicLevel()
	{
		classicLevelActive = true;
		submenu.SetActive(false);
		gameLogo.SetActive(false);
		ClassicgameOver.SetActive(false);
		classicLevel.SetActive(true);
		PauseGame.enabled = true;
		newBest.SetActive(false);
		ifnewBest = false;
		life = 3;
		life1.texture = lifeG;
		life2.texture = lifeG;
		life3.texture = lifeG;
		score = 0;
		scoregui.text = score.ToString();
		ads.SetActive(false);
	}

	/// <summary>
	/// Resets a time round from its game-over screen to 1 : 30 and score 0, and sets
	/// timeLevelActive only after the clock values are fresh.
	/// </summary>
	public virtual void RetryTimeLevel()
	{
		submenu.SetActive(false);
		gameLogo.SetActive(false);
		TimegameOver.SetActive(false);
		timeLevel.SetActive(true);
		timePauseGame.enabled = true;
		newBest.SetActive(false);
		ifnewBest = false;
		timeScore = 0;
		timeScoregui.text = timeScore.ToString();
		Seconds = 30f;
		Minutes = 1f;
		timeLevelActive = true;
		ads.SetActive(false);
	}

	public virtual void TimeLevel()
	{
		timeLevelActive = true;
		submenu.SetActive(false);
		gameLogo.SetActive(false);
		timeLevel.SetActive(true);
		timePauseGame.enabled = true;
		newBest.SetActive(false);
		ifnewBest = false;
		timeGuiHighScore.text = "Best :   " + PlayerPrefs.GetInt("TimeHighScore");
		timeScore = 0;
		timeScoregui.text = timeScore.ToString();
		Seconds = 30f;
		Minutes = 1f;
		ads.SetActive(false);
	}

	/// <summary>
	/// The shared return path hides both levels, both game-over screens and the mode menu. It then
	/// shows the main menu and logo, and moves the audio buttons to the top right of the viewport.
	/// </summary>
	public virtual void BackToMainMenu()
	{
		PauseGame.enabled = false;
		timePauseGame.enabled = false;
		classicLevel.SetActive(false);
		timeLevel.SetActive(false);
		submenu.SetActive(false);
		TimegameOver.SetActive(false);
		timeLevelActive = false;
		ClassicgameOver.SetActive(false);
		mainmenu.SetActive(true);
		gameLogo.SetActive(true);
		musicButton.enabled = true;
		newBest.SetActive(false);
		ifnewBest = false;
		musicButton.transform.position = new Vector3(0.78f, 0.9f, 0f);
		soundsButton.enabled = true;
		soundsButton.transform.position = new Vector3(0.9f, 0.9f, 0f);
		ads.SetActive(false);
	}

	/// <summary>
	/// Destroys the existing Classicenemy objects, then shows the level again with score 0 and 3
	/// lives; Destroy takes effect at the end of the frame.
	/// </summary>
	public virtual void RestartGame()
	{
		classicLevelActive = true;
		paused = false;
		classicLevel.SetActive(false);
		timeLevel.SetActive(false);
		deleteAll = GameObject.FindGameObjectsWithTag("Classicenemy");
		for (int i = 0; i < deleteAll.Length; i++)
		{
			Destroy(deleteAll[i]);
		}
		ResumeButton.enabled = false;
		RestartButton.enabled = false;
		QuitButton.enabled = false;
		musicButton.enabled = false;
		soundsButton.enabled = false;
		score = 0;
		scoregui.text = score.ToString();
		classicLevel.SetActive(true);
		PauseGame.enabled = true;
		newBest.SetActive(false);
		ifnewBest = false;
		life = 3;
		life1.texture = lifeG;
		life2.texture = lifeG;
		life3.texture = lifeG;
	}

	/// <summary>
	/// Time-mode counterpart of RestartGame: clears Timeenemy objects, zeroes the score and
	/// restarts the clock at 1 : 30 with the flag set last.
	/// </summary>
	public virtual void TimeRestartGame()
	{
		timeLevel.SetActive(false);
		timePaused = false;
		deleteAll = GameObject.FindGameObjectsWithTag("Timeenemy");
		for (int i = 0; i < deleteAll.Length; i++)
		{
			Destroy(deleteAll[i]);
		}
		timeResumeButton.enabled = false;
		timeRestartButton.enabled = false;
		timeQuitButton.enabled = false;
		musicButton.enabled = false;
		soundsButton.enabled = false;
		timeScore = 0;
		timeScoregui.text = timeScore.ToString();
		timePauseGame.enabled = true;
		timeLevel.SetActive(true);
		newBest.SetActive(false);
		ifnewBest = false;
		Seconds = 30f;
		Minutes = 1f;
		timeLevelActive = true;
	}

	/// <summary>
	/// Invoked after a classic loss; the new-best badge appears only if a best was set since the
	/// round began.
	/// </summary>
	public virtual void ClassicGameOver()
	{
		classicLevelActive = false;
		GameOverGUI.enabled = false;
		ClassicgameOver.SetActive(true);
		classicEndScore.text = score.ToString();
		if (ifnewBest)
		{
			newBest.SetActive(true);
		}
		ads.SetActive(true);
	}

	public virtual void TimeGameOver()
	{
		timeLevelActive = false;
		GameOverGUI.enabled = false;
		TimegameOver.SetActive(true);
		timeEndScore.text = timeScore.ToString();
		if (ifnewBest)
		{
			newBest.SetActive(true);
		}
		ads.SetActive(true);
	}

	/// <summary>
	/// The new best is saved as soon as the score passes it, not at round end. Example: stored best
	/// 5 and score 6 saves 6 and sets ifnewBest; at 7 the comparison is against 6 and passes again.
	/// </summary>
	public virtual void SetHighScoreClassic()
	{
		if (score > PlayerPrefs.GetInt("ClassicHighScore"))
		{
			PlayerPrefs.SetInt("ClassicHighScore", score);
			ifnewBest = true;
		}
		GUIHighScore.text = "Best :   " + PlayerPrefs.GetInt("ClassicHighScore");
	}

	public virtual void SetHighScoreTime()
	{
		if (timeScore > PlayerPrefs.GetInt("TimeHighScore"))
		{
			PlayerPrefs.SetInt("TimeHighScore", timeScore);
			ifnewBest = true;
		}
		timeGuiHighScore.text = "Best :   " + PlayerPrefs.GetInt("TimeHighScore");
	}

	public virtual void ClassicQuit()
	{
		Time.timeScale = 1f;
		paused = false;
		// AddArrays joins the Classicenemy and chestnut results into one GameObject array, so a
		// single loop destroys both.
		deleteAll = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), GameObject.FindGameObjectsWithTag("Classicenemy"), GameObject.FindGameObjectsWithTag("chestnut"));
		for (int i = 0; i < deleteAll.Length; i++)
		{
			Destroy(deleteAll[i]);
		}
		BackToMainMenu();
		// After BackToMainMenu, the classic pause menu stays hidden and the audio buttons keep
		// their main-menu spots.
		PauseGame.enabled = false;
		ResumeButton.enabled = false;
		RestartButton.enabled = false;
		QuitButton.enabled = false;
		musicButton.enabled = true;
		musicButton.transform.position = new Vector3(0.78f, 0.9f, 0f);
		soundsButton.enabled = true;
		soundsButton.transform.position = new Vector3(0.9f, 0.9f, 0f);
		ifnewBest = false;
	}

	/// <summary>
	/// Time-mode counterpart of ClassicQuit; only Timeenemy objects are cleared.
	/// </summary>
	public virtual void TimeQuit()
	{
		Time.timeScale = 1f;
		timePaused = false;
		deleteAll = GameObject.FindGameObjectsWithTag("Timeenemy");
		for (int i = 0; i < deleteAll.Length; i++)
		{
			Destroy(deleteAll[i]);
		}
		timeLevel.SetActive(false);
		BackToMainMenu();
		timePauseGame.enabled = false;
		timeResumeButton.enabled = false;
		timeRestartButton.enabled = false;
		timeQuitButton.enabled = false;
		musicButton.enabled = true;
		musicButton.transform.position = new Vector3(0.78f, 0.9f, 0f);
		soundsButton.enabled = true;
		soundsButton.transform.position = new Vector3(0.9f, 0.9f, 0f);
		ifnewBest = false;
	}

	/// <summary>
	/// Time enemies and chestnuts reaching this trigger are only removed, while a classic enemy
	/// also costs a life if classicLevelActive is set.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Timeenemy")
		{
			Destroy(col.gameObject);
		}
		if (col.tag == "chestnut")
		{
			Destroy(col.gameObject);
		}
		else if (col.tag == "Classicenemy")
		{
			Destroy(col.gameObject);
			if (classicLevelActive)
			{
				// Worked example: from 3 lives, the first escape leaves 2 with life3 red, the next
				// leaves 1, and the third reaches 0 with all red. At 0 the flag is cleared, so no
				// more lives go until a restart sets 3 again.
				life--;
				if (life == 3)
				{
					life1.texture = lifeG;
					life2.texture = lifeG;
					life3.texture = lifeG;
				}
				else if (life == 2)
				{
					AudioSource.PlayClipAtPoint(nutLooseAudio, transform.position);
					life1.texture = lifeG;
					life2.texture = lifeG;
					life3.texture = lifeR;
				}
				else if (life == 1)
				{
					AudioSource.PlayClipAtPoint(nutLooseAudio, transform.position);
					life1.texture = lifeG;
					life2.texture = lifeR;
					life3.texture = lifeR;
				}
				else if (life == 0)
				{
					classicLevelActive = false;
					AudioSource.PlayClipAtPoint(nutLooseAudio, transform.position);
					life1.texture = lifeR;
					life2.texture = lifeR;
					life3.texture = lifeR;
					// The level hides after 1 second and the game-over screen shows after 3, both
					// on scaled time.
					Invoke("ClassicLevelDiable", 1f);
					PauseGame.enabled = false;
					GameOverGUI.enabled = true;
					Invoke("ClassicGameOver", 3f);
				}
			}
		}
	}

	/// <summary>
	/// Target of the delayed Invoke from OnTriggerEnter; it only deactivates the classic level.
	/// </summary>
	public virtual void ClassicLevelDiable()
	{
		classicLevel.SetActive(false);
	}
}
