/*
 * Awake sets up the level once, and the shots then drive the game: ShootingPlayerController
 * reports each one to Shot, which updates gamingData, raises onFired, draws a new wind, and then
 * either plays a battle round or checks for the end. In solo Time levels, Update also counts the
 * clock down and checks for the end every frame. Every ending goes through Win, Lose or BattleShot
 * to ShowResult. Each of these moves gameStatus off Gaming, which stops Update and CheckEnd from
 * ending the level a second time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a game scene: starts the level the menu chose (gameLevelPrefab, else the gameLevel set in
/// the scene), keeps gamingData, picks the wind, scores each shot and ends the level.
/// </summary>
public class GameController : Cyvotor_ComponentSingletonObject<GameController>
{
    public enum GameStatus { Gaming, LevelComplete, LevelLose }

    [Serializable]
    public class GamingData
    {
        public int fireCount, gameScore, starLevel, curKillCout, maxKillCount, roundLeft, gameTimeLeft;
        public float gameTimeFloatLeft;
        public int rewardCoin, rewardExp;
    }

    public static ShootingGun gunPrefab;
    public static ShootingRedDot redDotPrefab;
    public static ShootingBullet bulletPrefab;
    /// <summary>
    /// When set, this replaces the scene's own gameLevel in Awake.
    /// </summary>
    public static GameLevel gameLevelPrefab;
    /// <summary>
    /// These are the two sides of a battle, and BattleShot records each round's ring and result on
    /// them.
    /// </summary>
    public static ShootingPlayer mPlayer, oPlayer;

    public GameLevel gameLevel;
    /// <summary>The revive offer panel, inactive in the scene; shown the first time a level runs out.</summary>
    public RewardHandler rewardHandler;
    public GamingData gamingData = new GamingData();
    public GameStatus gameStatus;
    public bool haveWind;
    /// <summary>Wind direction times strength; see ShootingPlayerController.Aimed.</summary>
    public Vector3 wind;
    /// <summary>
    /// Doubles the ring of the next hit on a Score level and is then cleared; a miss leaves it set.
    /// </summary>
    public bool scoreBouns;
    /// <summary>The ShootingTargets under this object (the level's targetPrefab is put here).</summary>
    public List<ShootingTarget> targets = new List<ShootingTarget>();

    public event Action<Vector3, float> onWindUpdate;
    public event Action<FireData> onFired;
    public event Action onAlert;

    /// <summary>
    /// Makes the revive offer only once per scene, so a second loss goes straight to the lose
    /// screen.
    /// </summary>
    bool reviveOffered;
    /// <summary>
    /// The fireCount at the moment the clock reached zero.
    /// </summary>
    int timeOutShots;
    /// <summary>
    /// The player's ring in the current battle round, kept until the opponent has shot.
    /// </summary>
    int myRing;

    public override void Awake()
    {
        base.Awake();
        if (gameLevelPrefab)
            gameLevel = gameLevelPrefab;
        gameLevel.LoadData();
        haveWind = gameLevel.haveWind;
        gamingData.maxKillCount = gameLevel.killGoalData.killCount;
        // A battle is three rounds; other modes never use roundLeft.
        gamingData.roundLeft = gameLevel.gameMode == ShootingGameMode.Battle ? 3 : 0;
        gamingData.gameTimeLeft = gameLevel.timeLimit;
        gamingData.gameTimeFloatLeft = gameLevel.timeLimit;
        gamingData.rewardCoin = gameLevel.rewardCoin;
        gamingData.rewardExp = gameLevel.rewardExp;
        // The prefab is instantiated before the scan, so its ShootingTargets join any that were
        // already under this object.
        if (gameLevel.targetPrefab)
            Instantiate(gameLevel.targetPrefab, transform);
        AddTargets(transform);
    }

    void Start()
    {
        // After every Start has run, so the HUD has subscribed.
        Invoke("UpdateWind", 0);
    }

    /// <summary>
    /// Walks depth first and includes this object itself.
    /// </summary>
    void AddTargets(Transform t)
    {
        ShootingTarget target = t.GetComponent<ShootingTarget>();
        if (target)
            targets.Add(target);
        for (int i = 0; i < t.childCount; i++)
            AddTargets(t.GetChild(i));
    }

    void UpdateWind()
    {
        if (!haveWind)
            return;
        float angle = UnityEngine.Random.Range(0f, 360f) * Mathf.Deg2Rad;
        // For example, angle 90° and strength 2 give (0, 2, 0), so listeners get direction (0, 1,
        // 0) and strength 2.
        wind = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * UnityEngine.Random.Range(0.5f, 5f);
        if (onWindUpdate != null)
            onWindUpdate(wind.normalized, wind.magnitude);
    }

    void Update()
    {
        // Only solo Time levels count down; Bullet levels and battles end from Shot.
        if (gameStatus != GameStatus.Gaming || gameLevel.limitType != ShootingGameLimitType.Time || gameLevel.gameMode == ShootingGameMode.Battle)
            return;
        // On the frame the clock passes zero, timeOutShots equals fireCount, so the CheckEnd below
        // finds the level out at once. The > 0 guard keeps later frames from recording it again.
        if (gamingData.gameTimeFloatLeft > 0 && (gamingData.gameTimeFloatLeft -= Time.deltaTime) <= 0)
        {
            gamingData.gameTimeFloatLeft = 0;
            timeOutShots = gamingData.fireCount;
        }
        // For example, 2.3 seconds left shows as 3.
        gamingData.gameTimeLeft = Mathf.CeilToInt(gamingData.gameTimeFloatLeft);
        CheckEnd();
    }

    /// <summary>Called by ShootingPlayerController for each shot (the player's or, in a battle, the AI's).</summary>
    public void Shot(FireData data)
    {
        gamingData.fireCount += 1;
        if (gameLevel.goalType == ShootingGameGoalType.Score && !data.isMiss)
        {
            // For example, ring 8 scores 16 with the bonus.
            gamingData.gameScore += scoreBouns ? data.ring * 2 : data.ring;
            scoreBouns = false;
        }
        if (gameLevel.goalType == ShootingGameGoalType.Kill)
        {
            var goal = gameLevel.killGoalData;
            // Any hit target counts when no organ is fixed; otherwise one of them must be that
            // organ. A hit on another organ counts nothing and raises no alert.
            if (data.targets.Exists(t => !goal.isFixedOrgan || t.organTargetType == goal.fixedOrgan))
                gamingData.curKillCout += 1;
            else if (data.isMiss && onAlert != null)
                onAlert();
        }
        if (onFired != null)
            onFired(data);
        // The wind changes after every shot, including both sides' shots in a battle.
        UpdateWind();
        if (gameLevel.gameMode == ShootingGameMode.Battle)
            BattleShot(data.ring);
        else
            CheckEnd();
    }

    void BattleShot(int ring)
    {
        ShootingPlayerController player = ShootingPlayerController.instance;
        player.ResetPlayer();
        // The player shoots first in each round, then hands the turn to the AI.
        if (!player.isAIControl)
        {
            // The opponent's turn.
            myRing = ring;
            player.isAIControl = true;
            player.StartAim();
            return;
        }
        player.isAIControl = false;
        // roundLeft 3, 2 and 1 give rounds 0, 1 and 2; in a tie, neither side wins.
        int round = 3 - gamingData.roundLeft;
        mPlayer.SetRoundData(round, myRing, myRing > ring);
        oPlayer.SetRoundData(round, ring, ring > myRing);
        gamingData.roundLeft -= 1;
        if (gamingData.roundLeft > 0)
            return;
        int won = 0;
        // This sums the player's wins minus the opponent's. For example, won, tied and lost gives
        // 0, so no win is counted. The battle still ends as LevelComplete.
        for (int i = 0; i < 3; i++)
            won += (mPlayer.GetRoundData(i).isWin ? 1 : 0) - (oPlayer.GetRoundData(i).isWin ? 1 : 0);
        if (won > 0)
            PlayerDataManager.inter.winCount += 1;
        gameStatus = GameStatus.LevelComplete;
        ShowResult();
    }

    void CheckEnd()
    {
        if (gameStatus != GameStatus.Gaming)
            return;
        bool score = gameLevel.goalType == ShootingGameGoalType.Score;
        // The kill goal is checked before the limit, so a kill with the last bullet still wins.
        if (!score && gamingData.curKillCout >= gamingData.maxKillCount)
        {
            Win();
            return;
        }
        bool outOf = gameLevel.limitType == ShootingGameLimitType.Bullet
            ? gamingData.fireCount >= gameLevel.bulletLimit
            : gamingData.gameTimeFloatLeft <= 0 && gamingData.fireCount >= timeOutShots;
        if (!outOf)
            return;
        // When out of bullets or time, a Score level wins if it has reached the one-star score; a
        // Kill level loses.
        if (score && gamingData.gameScore >= gameLevel.GetStarScore(1))
            Win();
        else
            Lose();
    }

    /// <summary>A Score level gets the highest star whose score is reached; a won Kill level gets 3.</summary>
    void Win()
    {
        gamingData.starLevel = 3;
        if (gameLevel.goalType == ShootingGameGoalType.Score)
            while (gamingData.starLevel > 1 && gamingData.gameScore < gameLevel.GetStarScore(gamingData.starLevel))
                gamingData.starLevel--;
        gameLevel.SaveResult(gamingData.gameScore, gamingData.starLevel);
        GameLevel next = gameLevel.GetNextLevel();
        if (next)
            next.Unlock();
        // Rewards are given on every win, replays included.
        PlayerDataManager.inter.gold += gamingData.rewardCoin;
        PlayerDataManager.inter.AddExp(gamingData.rewardExp);
        gameStatus = GameStatus.LevelComplete;
        ShowResult();
    }

    /// <summary>The first time, the revive panel offers two more shots; then the lose screen.</summary>
    void Lose()
    {
        gameStatus = GameStatus.LevelLose;
        ShootingPlayerController.instance.enabled = false;
        if (!reviveOffered && rewardHandler)
        {
            reviveOffered = true;
            // Returns without the result screen; gameStatus stays LevelLose, so CheckEnd does
            // nothing more.
            rewardHandler.gameObject.SetActive(true);
            return;
        }
        ShowResult();
    }

    void ShowResult()
    {
        // This is repeated here because the battle and win paths do not pass through Lose.
        ShootingPlayerController.instance.enabled = false;
        UI_GameUI.instance.Hide();
        if (gameStatus == GameStatus.LevelComplete)
            UI_LevelCompleteUI.instance.Show();
        else
            UI_LevelLoseUI.instance.Show();
    }
}
