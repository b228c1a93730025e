/*
 * Animates scale like a plain scale tween, but a one-shot ScaleTo can report that it has ended.
 * When callFuncOnEnd is set, the tween calls CallTargetFunctionST on this object, which forwards
 * targetFunction to targetObject by SendMessage. Start picks the tween and sets startActivated,
 * and OnEnable replays the same choice only once that flag is set.
 */
using UnityEngine;

public class ScaleUpDownNew : MonoBehaviour
{
	public float xScale;
	public float yScale;
	public float time;
	public bool ScaleToFlag;
	public bool ScaleByFlag;
	public bool ScaleToOnceFlag;
	public bool callFuncOnEnd;
	public string targetFunction;
	public GameObject targetObject;
	/// <summary>
	/// Stays false until Start has run. Unity calls OnEnable before Start on the first activation,
	/// so this flag keeps that first OnEnable from starting a second tween.
	/// </summary>
	private bool startActivated;

	private void Start()
	{
		// With callFuncOnEnd set, only the one-shot ScaleTo branch gets a callback. ScaleByFlag
		// with callFuncOnEnd falls through and starts nothing unless ScaleToOnceFlag or
		// ScaleToFlag is also set.
		if (this.ScaleByFlag && !this.callFuncOnEnd)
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
		else if (this.ScaleToOnceFlag && !this.callFuncOnEnd)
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
		else if (this.ScaleToOnceFlag && this.callFuncOnEnd)
		{
			// iTween calls the oncomplete method by name on oncompletetarget, which is this
			// object, so the private CallTargetFunctionST runs once the scale finishes.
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
				"oncompletetarget",
				base.gameObject,
				"oncomplete",
				"CallTargetFunctionST"
			}));
		}
		else if (this.ScaleToFlag)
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
		this.startActivated = true;
	}

	private void OnEnable()
	{
		if (this.startActivated)
		{
			if (this.ScaleByFlag && !this.callFuncOnEnd)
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
			else if (this.ScaleToOnceFlag && !this.callFuncOnEnd)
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
			else if (this.ScaleToOnceFlag && this.callFuncOnEnd)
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
					"oncompletetarget",
					base.gameObject,
					"oncomplete",
					"CallTargetFunctionST"
				}));
			}
			else if (this.ScaleToFlag)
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

	/// <summary>
	/// Runs once for each one-shot tween that completes; targetFunction must name a method on a
	/// component of targetObject.
	/// </summary>
	private void CallTargetFunctionST()
	{
		Debug.Log("CallingFunction");
		this.targetObject.SendMessage(this.targetFunction);
	}
}
