/*
 * Runs a scripted match flow for the battle screen and draws the progress stars of the next stage.
 * A battle click only checks that some network is reachable, then stores gameLevel in
 * GameController and sets Login. Update steps through Login, Connected and MatchPlayer one per
 * frame, then waits a random 1 to 6 seconds before Matched and one more second before InitData.
 * 5.5 seconds after InitData, the level's scene is loaded. Both players are made locally with
 * random names and handed to the match panel. Cancel returns to Wait, where Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_BattleUI : Cyvotor_ComponentSingletonObject<UI_BattleUI>
{
    public enum BattleStatus
    {
        Wait = 0,//我在等待
        Login = 1,
        Connected = 2,
        MatchPlayer = 3,
        Matched = 4,
        InitData = 5,
        LoadScene = 6,
    }

    public GameLevelManager levelManager= null;
    public UI_Battle_MatchPlayerUI matchUI = null;
    public GUI_Button cancelConnectButton = null;
    public GUI_Button battleButton;
    public BattleStageManager battleStageManager;

    /// <summary>
    /// Read by Update every frame. In this file only SetStatus assigns it, and it also stamps the
    /// time of the change.
    /// </summary>
    public BattleStatus status;
    private float matchTime = 0;
    private float statusChangeTiemNote = 0;
    public GameLevel gameLevel;
    public Image stageImage;
    public Text starCountText;
    public Text stageName;
    public GameObject star;
    public Transform starRoot;
    private List<GameObject> stars = new List<GameObject>();

    private float waitMatchTime = 1f;

    public GameObject MultiPlayerGameModeObj;


    /// <summary>
    /// The multiplayer mode object is shown only when a non-empty PlayerName is saved, and
    /// OnDisable hides it again.
    /// </summary>
    private void OnEnable()
    {
        if (PlayerPrefs.GetString("PlayerName").Length > 0)
        {
            MultiPlayerGameModeObj.SetActive(true);
        }
        else
        {
            MultiPlayerGameModeObj.SetActive(false);
        }

        if (MenuHandler.instance)
        {
            MenuHandler.instance.CangeToBlue();

        }
    }

    private void OnDisable()
    {
        if (MultiPlayerGameModeObj)
        {
            MultiPlayerGameModeObj.SetActive(false);
        }
    }
    /// <summary>
    /// The time is stamped before the switch and status is written after it, so the waits in Update
    /// count from this call. MatchPlayer makes the local player and stores it in
    /// GameController.mPlayer; Matched makes the opponent the same way. LoadScene starts loading
    /// the scene named by gameLevel.
    /// </summary>
    public void SetStatus(BattleStatus setStatus)
    {
        statusChangeTiemNote = Time.time;

        switch (setStatus)
        {
            case BattleStatus.Wait:
                break;

            case BattleStatus.Login:
                break;

            case BattleStatus.Connected:
                break;

            case BattleStatus.MatchPlayer:
                matchUI.gameObject.SetActive(true);
                matchUI.Matching();
                waitMatchTime = UnityEngine.Random.Range(1.0f, 6.0f);

                //init mPlayer
                ShootingPlayer mPlayer = new ShootingPlayer();
                mPlayer.SetRandomName();
                GameController.mPlayer = mPlayer;
                matchUI.SetMPlayerData(mPlayer);
                break;

            case BattleStatus.Matched:
                ShootingPlayer oPlayer = new ShootingPlayer();
                oPlayer.SetRandomName();
                GameController.oPlayer = oPlayer;
                matchUI.SetOPlayerData(oPlayer);
                matchUI.Matched();
                break;

            case BattleStatus.InitData:
                break;

            case BattleStatus.LoadScene:
                UnityEngine.SceneManagement.SceneManager.LoadScene(gameLevel.loadSceneName);
                break;
        }
        status = setStatus;
    }

    /// <summary>
    /// Same steps as BattleButton_OnClick. Without a reachable network, only a log line is written
    /// and the status does not change.
    /// </summary>
    public void OnBattleClick()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("The network is not available,Please check your network settings！");
        }
        else
        {
            GameController.gameLevelPrefab = this.gameLevel;
            SetStatus(BattleStatus.Login);
        }
    }

    /// <summary>
    /// The scene's own star is the first list entry, and more are cloned under starRoot only when a
    /// stage needs them. GetStage returns the next stage and sets nextCount through ref. Stars
    /// below nextCount are lit and the rest grayed: a 3-star stage with nextCount 2 lights stars 0
    /// and 1. A stage with no stars shows the count as text, such as X4.
    /// </summary>
    void Start()
    {
        stars.Add(star);
        cancelConnectButton.SetNewListener(cancelConnectButton_OnClick);
        battleButton.SetNewListener(BattleButton_OnClick);
        int preCount = PlayerDataManager.inter.preWinCount;
        int winCount = PlayerDataManager.inter.winCount;
        int nextCount = 0;
        BattleStage.Stage nextStage = battleStageManager.GetStage(winCount, ref nextCount);
        stageImage.sprite = nextStage.icon;
        stageName.text = nextStage.name;

        if(nextStage.starCount > 0)
        {
            starCountText.gameObject.SetActive(false);
            for (int i = 0; i < nextStage.starCount; i++)
            {
                if(i >= stars.Count)
                {
                    stars.Add(Instantiate(star, starRoot));
                }

                if (i < nextCount)
                {

                    stars[i].GetComponent<GUI_Materials>().CancelGrayShader();
                }
                else
                {
                    stars[i].GetComponent<GUI_Materials>().SetGrayShader();
                }
            }
        }
        else
        {
            starCountText.gameObject.SetActive(true);
            starCountText.text = "X" + nextCount;
        }

        // Stores the current win count as preWinCount, so the next Start finds the two equal.
        if (preCount != winCount)
        {
            PlayerDataManager.inter.preWinCount = winCount;
            BattleStage.Stage preStage = battleStageManager.GetStage(preCount, ref nextCount);
        }
    }

    // Update is called once per frame
    void Update()
    {
        switch (status)
        {
            case BattleStatus.Login:
                SetStatus(BattleStatus.Connected);
                matchUI.gameObject.SetActive(true);
                break;
            case BattleStatus.Connected:
                SetStatus(BattleStatus.MatchPlayer);
                break;
            case BattleStatus.MatchPlayer:
                // Seconds since MatchPlayer began, shown truncated, so 2.9 reads as 2.
                matchTime = Time.time - statusChangeTiemNote;

                if (Time.time - statusChangeTiemNote >= waitMatchTime)
                {
                    SetStatus(BattleStatus.Matched);
                }
                matchUI.SetMatchTime((int)matchTime);
                break;
            case BattleStatus.Matched:

                if (Time.time - statusChangeTiemNote >= 1)
                {
                    SetStatus(BattleStatus.InitData);
                }
                break;
            case BattleStatus.InitData:
                // Invoke finds the method by name, so renaming Delay breaks the switch to
                // LoadScene. Only one call is queued while InitData lasts.
                if (!IsInvoking("Delay"))
                    Invoke("Delay", 5.5f);
                break;
            case BattleStatus.LoadScene:
                break;
        }
    }

    public void Delay()
    {
        SetStatus(BattleStatus.LoadScene);
    }

    public void BattleButton_OnClick(GameObject go)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("The network is not available,Please check your network settings！");
        }
        else
        {
            GameController.gameLevelPrefab = gameLevel;
            SetStatus(BattleStatus.Login);
        }
    }

    /// <summary>
    /// Unlike the battle buttons, this does not set GameController.gameLevelPrefab; it only starts
    /// the Login step.
    /// </summary>
    private void LevelIcon_OnClick(GameObject go)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("The network is not available,Please check your network settings！");
        }
        else
        {
            SetStatus(BattleStatus.Login);
        }
    }

    private void cancelConnectButton_OnClick(GameObject go)
    {
        // Update has no case for Wait, so Update takes no further step from it. A scene load
        // queued in InitData is dropped.
        CancelInvoke("Delay");
        SetStatus(BattleStatus.Wait);
    }

    /// <summary>
    /// Also hides the match panel, which Update and SetStatus turn on during matching.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        matchUI.gameObject.SetActive(false);
    }
}
