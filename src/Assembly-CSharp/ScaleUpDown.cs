/*
 * Starts a scale tween when the object starts and again each time it is re-enabled, choosing one
 * of three modes from the flags: a looping relative ScaleBy, a one-shot ScaleTo, or a looping
 * ScaleTo. ScaleByFlag takes priority over ScaleToOnceFlag, and every other combination, including
 * all flags off, falls through to the looping ScaleTo.
 */
using UnityEngine;

public class ScaleUpDown : MonoBehaviour
{
	public float xScale;
	public float yScale;
	public float time;
	public bool ScaleToFlag;
	public bool ScaleByFlag;
	public bool ScaleToOnceFlag;

	private void Start()
	{
		if (this.ScaleByFlag)
		{
			// ScaleBy multiplies the current scale: with xScale 1.2 a scale of 1 grows to 1.2,
			// then pingPong brings it back, taking time seconds per leg.
			iTween.ScaleBy(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				this.xScale,
				"y",
				this.yScale,
				"time",
				this.time,
				"easeType",
				iTween.EaseType.linear,
				"loopType",
				iTween.LoopType.pingPong
			}));
		}
		else if (this.ScaleToOnceFlag)
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				this.xScale,
				"y",
				this.yScale,
				"time",
				this.time,
				"easeType",
				iTween.EaseType.linear
			}));
		}
		else
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				this.xScale,
				"y",
				this.yScale,
				"time",
				this.time,
				"easeType",
				iTween.EaseType.linear,
				"loopType",
				iTween.LoopType.pingPong
			}));
		}
	}

	private void OnEnable()
	{
		// Repeats the choice made in Start, so the animation starts again each time the object is
		// re-activated.
		if (this.ScaleByFlag)
		{
			iTween.ScaleBy(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				this.xScale,
				"y",
				this.yScale,
				"time",
				this.time,
				"easeType",
				iTween.EaseType.linear,
				"loopType",
				iTween.LoopType.pingPong
			}));
		}
		else if (this.ScaleToOnceFlag)
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				this.xScale,
				"y",
				this.yScale,
				"time",
				this.time,
				"easeType",
				iTween.EaseType.linear
			}));
		}
		else
		{
			iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				this.xScale,
				"y",
				this.yScale,
				"time",
				this.time,
				"easeType",
				iTween.EaseType.linear,
				"loopType",
				iTween.LoopType.pingPong
			}));
		}
	}
}
