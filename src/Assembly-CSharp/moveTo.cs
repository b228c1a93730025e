/*
 * Starts a position tween on this object when it starts and again whenever it is enabled, choosing
 * the tween from inspector flags. The first true flag in the order MoveByFlag, MoveByFlagInLoop,
 * MoveToFlagInLoop, MoveToFlag wins, and inside that mode freezYpos is checked before freezXpos to
 * hold one axis still. MoveBy variants shift the object by (xPos, yPos) from where it is, MoveTo
 * variants move it to that world position, and the loop variants ping-pong. OnEnable can first
 * reset localPosition, and it can add a slide off the screen.
 */
using UnityEngine;

public class moveTo : MonoBehaviour
{
	/// <summary>
	/// These are the local x and y that OnEnable snaps to when setCustomStartingPosition is set; z
	/// is forced to 0.
	/// </summary>
	public float CustomXPos;
	public float CustomYPos;
	/// <summary>
	/// Offset for the MoveBy modes, absolute target for the MoveTo modes.
	/// </summary>
	public float xPos;
	public float yPos;
	/// <summary>
	/// Seconds for one leg; in loop modes each trip out and each trip back takes this long.
	/// </summary>
	public float time;
	public bool setCustomStartingPosition;
	/// <summary>
	/// Checked before freezXpos, so with both set only y is held.
	/// </summary>
	public bool freezYpos;
	public bool freezXpos;
	public bool MoveToFlag;
	public bool MoveByFlag;
	/// <summary>
	/// Read only by OnEnable, where it runs in addition to whichever flag mode ran, not instead of
	/// it.
	/// </summary>
	public bool MoveOutOfScreen;
	public bool MoveOutOfScreenRight;
	public bool MoveByFlagInLoop;
	public bool MoveToFlagInLoop;

	private void Start()
	{
		// MoveBy is relative: from (1, 2), xPos 3 and yPos 1 end at (4, 3), and a frozen axis gets
		// an offset of 0.
		if (this.MoveByFlag)
		{
			if (this.freezYpos)
			{
				// An offset of 0 on y keeps the object's height unchanged.
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					0f,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else if (this.freezXpos)
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					0f,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
		}
		else if (this.MoveByFlagInLoop)
		{
			// pingPong moves out by the offset and back to the start, over and over.
			if (this.freezYpos)
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					0f,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else if (this.freezXpos)
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					0f,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
		}
		else if (this.MoveToFlagInLoop)
		{
			if (this.freezYpos)
			{
				// MoveTo takes absolute world coordinates, so the held axis reads the current
				// world position: from (1, 2) with xPos 3 the object goes to (3, 2) and back.
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					base.gameObject.transform.position.y,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else if (this.freezXpos)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					base.gameObject.transform.position.x,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
		}
		else if (this.MoveToFlag)
		{
			// One-shot absolute move; after time seconds the object rests at the target.
			if (this.freezYpos)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					base.gameObject.transform.position.y,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else if (this.freezXpos)
			{
				// Holding x: from (1, 2) with yPos 5 the object moves to (1, 5).
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					base.gameObject.transform.position.x,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
		}
	}

	private void OnEnable()
	{
		// Resetting before the tweens makes MoveBy offsets and frozen MoveTo axes start from the
		// custom point rather than from where the object was left.
		if (this.setCustomStartingPosition)
		{
			// localPosition is relative to the parent, while the MoveTo tweens below target world
			// coordinates.
			base.gameObject.transform.localPosition = new Vector3(this.CustomXPos, this.CustomYPos, 0f);
		}
		// Same priority chain as Start, so every re-activation replays the movement.
		if (this.MoveByFlag)
		{
			if (this.freezYpos)
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					0f,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else if (this.freezXpos)
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					0f,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
		}
		else if (this.MoveByFlagInLoop)
		{
			if (this.freezYpos)
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					0f,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else if (this.freezXpos)
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					0f,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else
			{
				iTween.MoveBy(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
		}
		else if (this.MoveToFlagInLoop)
		{
			if (this.freezYpos)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					base.gameObject.transform.position.y,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else if (this.freezXpos)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					base.gameObject.transform.position.x,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
			else
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear,
					"loopType",
					iTween.LoopType.pingPong
				}));
			}
		}
		else if (this.MoveToFlag)
		{
			if (this.freezYpos)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					base.gameObject.transform.position.y,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else if (this.freezXpos)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					base.gameObject.transform.position.x,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
			else
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"x",
					this.xPos,
					"y",
					this.yPos,
					"time",
					this.time,
					"easeType",
					iTween.EaseType.linear
				}));
			}
		}
		// These are separate ifs, not an else-if chain, so they run after any mode above, and both
		// run if both flags are set.
		if (this.MoveOutOfScreen)
		{
			// Slides to world x -10 in 1 s, keeping the current world y.
			iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				-10f,
				"y",
				base.gameObject.transform.position.y,
				"time",
				1f,
				"easeType",
				iTween.EaseType.linear
			}));
		}
		if (this.MoveOutOfScreenRight)
		{
			// Same slide, to world x 5.
			iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
			{
				"x",
				5f,
				"y",
				base.gameObject.transform.position.y,
				"time",
				1f,
				"easeType",
				iTween.EaseType.linear
			}));
		}
	}
}
