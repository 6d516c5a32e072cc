/*
 * At start it pulses one mode board, chosen by the player's gold. From 1000 to 1999 the easy board
 * pulses, from 2000 to 2999 the medium board, and at 3000 or more the hard board. Below 1000 gold,
 * or when any board is unassigned, nothing pulses. A set IsMenuClicked flag skips this for one
 * Start and is then cleared.
 */
using UnityEngine;

public class ModesBilin : MonoBehaviour
{
	public GameObject EasyBoard;

	public GameObject Medium;

	public GameObject Hard;

	public static bool IsMenuClicked;

	private void OnEnable()
	{
	}

	private void Start()
	{
		if (!ModesBilin.IsMenuClicked)
		{
			// The ranges do not overlap, so at most one board pulses. For example, 2500 gold fails
			// this test and passes the next one.
			if (PlayerDataManager.inter.gold >= 1000 && PlayerDataManager.inter.gold < 2000 && this.EasyBoard && this.Medium && this.Hard)
			{
				// ignoretimescale keeps the pulse running even while Time.timeScale is 0.
				iTween.PunchScale(this.EasyBoard, iTween.Hash(new object[]
				{
					"x",
					0.2f,
					"y",
					0.2f,
					"time",
					1f,
					"looptype",
					iTween.LoopType.loop,
					"ignoretimescale",
					true
				}));
				iTween.Stop("Medium");
				iTween.Stop("Hard");
			}
			if (PlayerDataManager.inter.gold >= 2000 && PlayerDataManager.inter.gold < 3000 && this.EasyBoard && this.Medium && this.Hard)
			{
				iTween.PunchScale(this.Medium, iTween.Hash(new object[]
				{
					"x",
					0.2f,
					"y",
					0.2f,
					"time",
					1f,
					"looptype",
					iTween.LoopType.loop,
					"ignoretimescale",
					true
				}));
				iTween.Stop("EasyBoard");
				iTween.Stop("Hard");
			}
			if (PlayerDataManager.inter.gold >= 3000 && this.EasyBoard && this.Medium && this.Hard)
			{
				iTween.PunchScale(this.Hard, iTween.Hash(new object[]
				{
					"x",
					0.2f,
					"y",
					0.2f,
					"time",
					1f,
					"looptype",
					iTween.LoopType.loop,
					"ignoretimescale",
					true
				}));
				iTween.Stop("Medium");
				iTween.Stop("EasyBoard");
			}
		}
		else
		{
			// Clearing the flag means only one Start is skipped for each time it is set.
			ModesBilin.IsMenuClicked = false;
		}
	}
}
