/*
 * Checks the reusable motion scripts by setting their public fields, running whole seconds or
 * single frames, and comparing positions, scales, alphas and active states. The scripts are
 * moveTo, moveToNew, ScaleUpDown, ScaleUpDownNew, ScaleTo, the fades, BlinkEffect, and the pointer
 * and drop scripts. The New variants call a named method on a target when they finish; here that
 * is DestroyObj on an object carrying DragSpray, seen as the target being destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MotionTests : World
{
	[Fact]
	public void MoveToGoesToOrByOnStartAndOnEnable()
	{
		moveTo to = Obj("To", null, 1f, 1f).AddComponent<moveTo>(), by = Obj("By", null, 1f, 1f).AddComponent<moveTo>();
		moveTo byLoop = Obj("ByLoop", null, 1f, 1f).AddComponent<moveTo>(), toLoop = Obj("ToLoop", null, 1f, 1f).AddComponent<moveTo>();
		// to moves to x 3 with y frozen. by moves by (-1, -1). byLoop moves by y 2 with x frozen,
		// then back. toLoop moves to (-1, -1), then back.
		to.MoveToFlag = to.freezYpos = by.MoveByFlag = byLoop.MoveByFlagInLoop = byLoop.freezXpos = toLoop.MoveToFlagInLoop = true;
		to.xPos = 3f;
		by.xPos = by.yPos = toLoop.xPos = toLoop.yPos = -1f;
		byLoop.yPos = 2f;
		to.time = by.time = byLoop.time = toLoop.time = 1f;
		GameObject away = Off(Obj("Away"));
		moveTo outOfScreen = away.AddComponent<moveTo>();
		// Configured while inactive, so enabling the object applies the custom start (2, 3) before
		// it moves.
		outOfScreen.setCustomStartingPosition = outOfScreen.MoveOutOfScreen = true;
		outOfScreen.CustomXPos = 2f;
		outOfScreen.CustomYPos = 3f;
		away.SetActive(true);
		Assert.Equal(2f, away.transform.position.x, 3);
		float[] Positions() => new[] { to, by, byLoop, toLoop, outOfScreen }.SelectMany(m => new[] { m.transform.position.x, m.transform.position.y }).ToArray();
		Player.Run(1f);
		// After 1 s: to is at (3, 1), by at (0, 0), byLoop at (1, 3), toLoop at (-1, -1),
		// outOfScreen at (-10, 3). After 2 s the two looping movers are back at (1, 1) and the
		// others have stayed.
		Assert.Equal(new[] { 3f, 1f, 0f, 0f, 1f, 3f, -1f, -1f, -10f, 3f }, Positions());
		Player.Run(1f);
		Assert.Equal(new[] { 3f, 1f, 0f, 0f, 1f, 1f, 1f, 1f, -10f, 3f }, Positions());
	}

	[Fact]
	public void MoveToNewCallsItsTargetWhenTheMoveEnds()
	{
		GameObject target = Obj("Target", null, 0f, 0f, typeof(DragSpray)), mover = Obj("Mover"), right = Obj("Right");
		// Inactive while configured, so enabling it places it at the custom x -1 at once.
		mover.SetActive(false);
		moveToNew move = mover.AddComponent<moveToNew>();
		move.MoveToFlag = move.callFuncOnEnd = move.setCustomStartingPosition = true;
		move.CustomXPos = -1f;
		move.xPos = 2f;
		move.time = 0.5f;
		move.targetObject = target;
		move.targetFunction = "DestroyObj";
		mover.SetActive(true);
		Assert.Equal(-1f, mover.transform.position.x, 3);
		moveToNew by = Obj("By", null, 1f, 2f).AddComponent<moveToNew>();
		by.MoveByFlag = by.freezYpos = true;
		by.xPos = by.time = 1f;
		moveToNew outOfScreen = right.AddComponent<moveToNew>();
		// Disabled and re-enabled so the out-of-screen flag, set after AddComponent, takes effect
		// on enable.
		outOfScreen.enabled = false;
		outOfScreen.MoveOutOfScreenRight = true;
		outOfScreen.enabled = true;
		// The 0.5 s move ends between 0.4 and 0.6 s: the target is still there at 0.4 and
		// destroyed by 0.6, with the mover at x 2.
		Player.Run(0.4f);
		Assert.True(target);
		Player.Run(0.2f);
		Assert.False(target);
		Assert.Equal(2f, mover.transform.position.x, 3);
		Player.Run(0.5f);
		// right has gone to x 5, and by has moved 1 along x to (2, 2) with y held at 2.
		Assert.Equal(5f, right.transform.position.x, 3);
		Assert.Equal(new[] { 2f, 2f }, new[] { by.transform.position.x, by.transform.position.y });
	}

	[Fact]
	public void ScaleUpDownScalesOnceOrPingPongAndNewCallsItsTarget()
	{
		GameObject target = Obj("Target", null, 0f, 0f, typeof(DragSpray));
		ScaleUpDown once = Obj("Once").AddComponent<ScaleUpDown>(), by = Obj("By").AddComponent<ScaleUpDown>();
		ScaleUpDown pingPong = Obj("PingPong").AddComponent<ScaleUpDown>();
		ScaleUpDownNew last = Obj("Last").AddComponent<ScaleUpDownNew>();
		once.ScaleToOnceFlag = by.ScaleByFlag = last.ScaleToOnceFlag = last.callFuncOnEnd = true;
		once.xScale = once.yScale = by.xScale = by.yScale = pingPong.xScale = pingPong.yScale = 2f;
		last.xScale = last.yScale = 0.5f;
		once.time = by.time = pingPong.time = last.time = 1f;
		last.targetObject = target;
		last.targetFunction = "DestroyObj";
		Player.Run(1f);
		// After 1 s, once, by and pingPong are at 2, and last is at 0.5 and has destroyed the
		// target.
		Assert.Equal(new[] { 2f, 2f, 2f, 0.5f }, new[] { once, by, pingPong, (Component)last }.Select(c => c.transform.localScale.y));
		Assert.False(target);
		// Resetting the scale while disabled and then re-enabling restarts the one-shot, which
		// grows to 2 again. By then by and pingPong have gone back to 1.
		once.enabled = false;
		once.transform.localScale = new Vector3(1f, 1f, 1f);
		once.enabled = true;
		Player.Run(1f);
		Assert.Equal(new[] { 2f, 1f, 1f }, new[] { once, by, pingPong }.Select(c => c.transform.localScale.x));
	}

	[Fact]
	public void ScaleToPulsesWhileEnabled()
	{
		ScaleTo pulse = Obj("Button").AddComponent<ScaleTo>();
		pulse.Speed = 0.25f;
		pulse.ScaleDown = 0.5f;
		pulse.ScaleUp = 1.5f;
		Player.Run(2f / 60f);
		// With Speed 0.25 the scale is 0.75 after two frames. It then reaches the 0.5 floor and
		// climbs in 0.25 steps to 1.25 four frames later. Disabling freezes it there.
		Assert.Equal(0.75f, pulse.transform.localScale.x);
		Player.Run(4f / 60f);
		Assert.Equal(1.25f, pulse.transform.localScale.y);
		pulse.enabled = false;
		Player.Run(0.2f);
		Assert.Equal(1.25f, pulse.transform.localScale.x);
	}

	[Fact]
	public void FadesMoveTheAlphaEachFrame()
	{
		FadeOut fade = Obj("Fade", null, 0f, 0f, typeof(tk2dSprite)).AddComponent<FadeOut>();
		FadeInOutNew both = Obj("Both", null, 0f, 0f, typeof(tk2dSprite)).AddComponent<FadeInOutNew>();
		fade.FadingOut = true;
		fade.alphaRate = both.alphaRate = 0.25f;
		Player.Run(4f / 60f);
		// alphaRate 0.25 per frame takes both sprites from 1 to 0 in four frames. FadeOut then
		// disables itself and stays at 0, while FadeInOutNew turns around and is at 0.5 two frames
		// later.
		Assert.Equal(0f, fade.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(0f, both.GetComponent<tk2dSprite>().color.a);
		Assert.False(fade.enabled);
		Player.Run(2f / 60f);
		Assert.Equal(0f, fade.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(0.5f, both.GetComponent<tk2dSprite>().color.a);
	}

	[Fact]
	public void BlinkEffectGoesOffAndOn()
	{
		GameObject blink = Obj("Blink", null, 0f, 0f, typeof(BlinkEffect));
		bool[] seen = new bool[5];
		float[] steps = { 0.9f, 0.2f, 2.8f, 0.2f, 0.5f };
		for (int i = 0; i < 5; i++)
		{
			Player.Run(steps[i]);
			seen[i] = blink.activeSelf;
		}
		// Cumulative times of 0.9, 1.1, 3.9, 4.1 and 4.6 s give on, off, off, on, off.
		Assert.Equal(new[] { true, false, false, true, false }, seen);
	}

	[Fact]
	public void PointerDropsAndDropDownMoveFromWhereTheyArePlaced()
	{
		GameObject pointer = Obj("Pointer", null, 1f, 0f, typeof(PointerScript)), down = Obj("DropDown", null, 1f, 1f, typeof(DropDownThenAnnimate));
		GameObject drop = Obj("Drop", null, 0f, 2f, typeof(WaterDrops)), drop1 = Obj("Drop1", null, 0f, 2f, typeof(WaterDrops1));
		// After 0.45 s the pointer x is 1.15 (from 1), Drop y 1.68 and Drop1 y 1.78 (both from 2),
		// and DropDown y 3.14 (from 1). At 1.05 s the pointer is unchanged, both drops have moved
		// back up, and DropDown is at y 1 with x scale 1.07.
		Player.Run(0.45f);
		Assert.Equal(new[] { 1.15f, 1.68f, 1.78f, 3.14f }, new[] { pointer.transform.position.x, drop.transform.position.y,
			drop1.transform.position.y, down.transform.position.y }, new RoundedEquality());
		Player.Run(0.6f);
		Assert.Equal(new[] { 1.15f, 1.75f, 1.98f, 1f, 1.07f }, new[] { pointer.transform.position.x, drop.transform.position.y,
			drop1.transform.position.y, down.transform.position.y, down.transform.localScale.x }, new RoundedEquality());
	}

	/// <summary>
	/// Treats floats within 0.006 as equal. GetHashCode returns a constant, so any two values that
	/// Equals accepts also hash alike.
	/// </summary>
	class RoundedEquality : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) => System.Math.Abs(a - b) < 0.006f;
		public int GetHashCode(float f) => 0;
	}
}
