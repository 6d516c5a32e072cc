/*
 * In-game HUD that subscribes in Start to the GameController's wind, fire and alert events and
 * shows only the panels that fit the level's mode, limit type and goal type. Start also places the
 * star markers along the score slider and sets maxScore, which Update then uses each frame to
 * refresh the score text and slider. The three booster buttons share one handler, which tells them
 * apart by the booster component on the clicked object. Start and Update return early when there
 * is no GameController instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GameUI : Jun_ComponentSingletonObject<UI_GameUI> {
	
	[Header("UIs")]
	public GameObject windUI;
	public GameObject gameLevelUI;
	public GameObject bulletUI;
	public GameObject timeRaceUI;
	public GameObject killUI;
	public GameObject scoreUI;
	public GameObject battleUI;
	public GameObject scoreHUDUI;
	public GameObject alertUI;

	// Wind
	// ==============================================================================
	public Transform arrowIcon;
	[Header("UIComponent")]
	public Text windText; 
	// ==============================================================================

	// Score
	// ==============================================================================
	public Text scoreText; 
	public Text hitScoreText; 
	public Slider scoreSlider; 
	public Jun_TweenRuntime[] stars;
	// ==============================================================================

	[Header("Button")]
	public GUI_Button pauseButton;
	public GUI_Button clearWindButton;
	public GUI_Button maxZoomButton;
	public GUI_Button scoreBounsButton;

	/// <summary>
	/// Three-star score, assigned only in Start for bullet-limited levels; Update divides the
	/// current score by it to fill the slider.
	/// </summary>
	float maxScore;

	public override void Awake () {
		SetInstance(this);
	}

	// Use this for initialization
	void Start () {
		// Without a controller no events are wired and every panel keeps its scene state.
		if (GameController.instance == null)
			return;

		GameController.instance.onWindUpdate += OnWindUpdate;
		GameController.instance.onFired += OnFired;
		GameController.instance.onAlert += OnAlert;
		
		if (GameController.instance.haveWind)
			windUI.SetActive(true);
		else
			windUI.SetActive(false);

		pauseButton.SetNewListener(pauseButton_OnClick);
		// Shared handler: the button's own UI_GameUI_GameBoosterUI component decides which booster
		// is used.
		clearWindButton.SetNewListener(GameBooster_OnClick);
		maxZoomButton.SetNewListener(GameBooster_OnClick);
		scoreBounsButton.SetNewListener(GameBooster_OnClick);

		battleUI.SetActive(false);

		// Reset every mode panel first so that the switches below only need to switch on what the
		// level uses.
		gameLevelUI.SetActive(true);
		bulletUI.SetActive(false);
		timeRaceUI.SetActive(false);
		killUI.SetActive(false);
		scoreUI.SetActive(false);
		alertUI.SetActive(false);
		switch (GameController.instance.gameLevel.gameMode) {
			case ShootingGameMode.Levels:
				pauseButton.gameObject.SetActive(true);
				switch (GameController.instance.gameLevel.limitType) {
					case ShootingGameLimitType.Bullet:
						maxScore = GameController.instance.gameLevel.GetStarScore(3);
						// Stars are placed in local space centred on the slider, so x runs from
						// -width/2 to +width/2. Example: width 400, three-star score 300, one-star
						// score 100 gives per 1/3 and x = 133.3 - 200 = -66.7; the third star sits
						// at the right edge, x = 200.
						float width = scoreSlider.GetComponent<RectTransform>().sizeDelta.x;
						for (int i = 0 ; i < stars.Length ; ++ i) {
							float score = GameController.instance.gameLevel.GetStarScore(i + 1);
							float per = score / maxScore;
							stars[i].transform.localPosition = new Vector3(per * width - width * 0.5f, 40, 0);
						}
						bulletUI.SetActive(true);
						break;
					case ShootingGameLimitType.Time:
						timeRaceUI.SetActive(true);
						break;
				}
				switch (GameController.instance.gameLevel.goalType) {
					
					case ShootingGameGoalType.Score:
						scoreUI.SetActive(true);
						break;
					case ShootingGameGoalType.Kill:
						killUI.SetActive(true);
						break;
				}
				break;
			case ShootingGameMode.Battle:
				battleUI.SetActive(true);
				// Battle mode has no pause button.
				pauseButton.gameObject.SetActive(false);
				break;
		}
		// The hit popup stays hidden until the first shot.
		scoreHUDUI.SetActive(false);
	}
	
	void Update () {
		if (GameController.instance == null)
			return;
		var score = GameController.instance.gamingData.gameScore;
		scoreText.text = "Score:" + score + "/" + GameController.instance.gameLevel.GetStarScore(3);
		scoreSlider.value = score / maxScore;
	}

	private void pauseButton_OnClick (GameObject obj) {
		UI_PauseUI.instance.Show();
	}

	private void OnWindUpdate (Vector3 dir, float inten) {
		// Vector3.Angle is unsigned (0 to 180), so the sign is flipped for rightward wind.
		// Example: dir (1,1,0) gives 45, then -45, which turns the arrow clockwise to point up and
		// right.
		var angle = Vector3.Angle(Vector3.up, dir);
		angle = (dir.x > 0) ? -angle : angle;
		arrowIcon.transform.localEulerAngles = new Vector3(0, 0, angle);
		windText.text = "Wind:" + inten.ToString("0.00");
		// Every wind update shows the panel again and replays its tween, even after a ClearWind
		// booster hid it.
		windUI.SetActive(true);
		windUI.GetComponent<Jun_TweenRuntime>().Play();
	}

	private void GameBooster_OnClick (GameObject obj) {
		var booster = obj.GetComponent<UI_GameUI_GameBoosterUI>();
		// Nothing happens unless UseBooster reports success; only ClearWind changes anything in
		// this class.
		if (booster.UseBooster()) {
			switch (booster.booster.type) {
				case ShootingGameBooster.BoosterType.ClearWind:
					windUI.SetActive(false);
					break;
				case ShootingGameBooster.BoosterType.MaxZoom:
					break;
				case ShootingGameBooster.BoosterType.ScoreBouns:
					break;
			}
		}
	}

	private void OnFired (FireData data) {
        switch(GameController.instance.gameLevel.goalType) {
            case ShootingGameGoalType.Score: {
				if (!data.isMiss) {
					hitScoreText.text = data.ring+ "X";
					
					// Rings 1 to 12 each play their own sound; other ring values only update the
					// text.
					switch (data.ring) {
						case 1 : SoundManager.instance.ScoreDisplay(SoundManager.instance.One); break;
						case 2 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Two); break;
						case 3 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Three); break;
						case 4 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Four); break;
						case 5 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Five); break;
						case 6 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Six); break;
						case 7 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Seven); break;
						case 8 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Eight); break;
						case 9 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Nine); break;
						case 10 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Ten); break;
						case 11 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Eleven); break;
						case 12 : SoundManager.instance.ScoreDisplay(SoundManager.instance.Tweleve); break;
						
					}
				}
				else
				{
					SoundManager.instance.ScoreDisplay(SoundManager.instance.Missed);
					hitScoreText.text = "MISS";
				}
				break;
			}
            case ShootingGameGoalType.Kill: {
				if (!data.isMiss) {
					// Kill goals name the organ type of the first hit target and play no sound.
					hitScoreText.text = "Hit " + data.targets[0].organTargetType.ToString();
				} else {
					hitScoreText.text = "MISS";
				}
				break;
			}
        }
		// The popup is shown and its tween restarted after every shot, whatever the goal type.
		scoreHUDUI.SetActive(true);
		scoreHUDUI.GetComponent<Jun_TweenRuntime>().Play();
	}

	private void OnAlert () {
		// Only shows the alert; this class never hides it again.
		alertUI.SetActive(true);
	}
}
