/*
 * When IfPunchScale is set, it starts a looping punch pulse on each enable. Otherwise it spins the
 * object 2 degrees around z every frame.
 */
using UnityEngine;

public class PunchScalee : MonoBehaviour
{
	public bool IfPunchScale;

	private void OnEnable()
	{
		if (this.IfPunchScale)
		{
			iTween.PunchScale(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
		}
	}

	private void Update()
	{
		if (!this.IfPunchScale)
		{
			// The step is per frame and does not use deltaTime, so at 60 fps it turns 120 degrees
			// per second.
			base.transform.eulerAngles = new Vector3(base.transform.eulerAngles.x, base.transform.eulerAngles.y, base.transform.eulerAngles.z + 2f);
		}
	}
}
