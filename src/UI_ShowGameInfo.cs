/*
 * Shows one live game value in a Text, chosen by infoType and read from GameController's level and
 * gaming data. It refreshes every frame, or only once at Start when once is set. With no
 * GameController the text is left as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShowGameInfo : MonoBehaviour {

	public enum InfoType{
		Bullet,
		Score,
		BestScore,
		RoundLeft,
		TimeLeft,
		TimeFloatLeft,
		RewardCoin,
		KillInfo,
        RewardExp,
	}
	public InfoType infoType;
	public Text text;
	public bool once;

	// Use this for initialization
	void Start () {
		ShowInfo();
	}
	
	// Update is called once per frame
	void Update () {
        if (!once)
		    ShowInfo();
	}

	public void ShowInfo(){
		if(GameController.instance==null){
			return;
		}
		switch (infoType) {
		case InfoType.Bullet:
			// Remaining bullets are the limit minus shots fired, for example 10 - 3 shows "7".
			text.text = (GameController.instance.gameLevel.bulletLimit - GameController.instance.gamingData.fireCount).ToString ();
			break;
		case InfoType.Score:
			text.text = GameController.instance.gamingData.gameScore.ToString ();
			break;
		case InfoType.BestScore:
			text.text = GameController.instance.gameLevel.bestScore.ToString ();
			break;
		case InfoType.RoundLeft:
			text.text = (GameController.instance.gamingData.roundLeft).ToString ();
			break;
		case InfoType.TimeLeft:
			text.text = (GameController.instance.gamingData.gameTimeLeft).ToString ();
			break;
		case InfoType.TimeFloatLeft:
			// The "0.00" format always shows two decimals, for example 12.5 shows "12.50".
			text.text = (GameController.instance.gamingData.gameTimeFloatLeft).ToString ("0.00");
			break;
		case InfoType.RewardCoin:
			text.text = "X" + GameController.instance.gamingData.rewardCoin.ToString ();
			break;
		case InfoType.RewardExp:
			text.text = "X" + GameController.instance.gamingData.rewardExp;
			break;
		case InfoType.KillInfo:
			string style = string.Empty;
			// A fixed-organ goal prefixes the organ's enum name and a space before the kill count.
			if (GameController.instance.gameLevel.killGoalData.isFixedOrgan) {
				style = GameController.instance.gameLevel.killGoalData.fixedOrgan.ToString ();
				style += " ";
			}
			text.text = style + "Kill:" + GameController.instance.gamingData.curKillCout + "/" + GameController.instance.gamingData.maxKillCount;	
			break;
		}
		
	}
}
