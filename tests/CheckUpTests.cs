/*
 * Exercises the check-up scene: the thermometer, the stethoscope and its heart machine, the oxygen
 * mask, the scene start-up, and the eye test's arrows moving red markers. Tests press, move and
 * release through Player, advance time, and assert on positions, shown objects, text and logged
 * Firebase events. Thermometer builds a tool whose children are read by index. Arrow and Marker
 * build the eye-test pieces. The eye tests reset the left and right flags on GameManager.Instance
 * first, because completion is read from there rather than from the objects built in each test.
 */
using Firebase.Analytics;
using UnityEngine;
using Xunit;

public class CheckUpTests : World
{
	/// <summary>
	/// Child order matters: index 0 is the text and index 2 is the picked-up marker. The pointer's
	/// collider at (-1, 0.3) is where the thermometer must be dropped.
	/// </summary>
	DragThermometer Thermometer()
	{
		GameObject tool = Obj("Thermometer", null, -2.35f, -3.9f, typeof(DragThermometer), typeof(MeshRenderer), typeof(AudioSource));
		Off(Obj("Text", tool, 0f, 0f, typeof(tk2dTextMesh)));
		Off(Obj("Glow", tool));
		Off(Obj("PickedUp", tool));
		DragThermometer thermometer = tool.GetComponent<DragThermometer>();
		thermometer.Pointer = Off(Obj("Pointer", null, -1f, 0.3f, typeof(BoxCollider)));
		thermometer.StethoScop = Off(Obj("Stethoscope"));
		thermometer.StarParticle = Off(Obj("Stars"));
		thermometer.Btn1 = Pulsing("Btn1", true);
		thermometer.Btn2 = Pulsing("Btn2", false);
		return thermometer;
	}

	[Fact]
	public void ThermometerUnderTheTongueCountsToHundred()
	{
		DragThermometer thermometer = Thermometer();
		Player.Press(new Vector3(-2.35f, -3.9f, 0f));
		// Pressing alone picks the thermometer up: the picked-up child and the pointer show before
		// any move.
		Assert.True(thermometer.transform.GetChild(2).gameObject.activeSelf && thermometer.Pointer.activeSelf);
		Player.MoveMouse(new Vector3(-1f, 0.3f, 0f));
		Player.Frame();
		Player.Release();
		// Dropped on the pointer, the thermometer snaps to x -0.99 instead of staying at -1.
		Assert.Equal(-0.99f, thermometer.transform.position.x, 3);
		tk2dTextMesh text = thermometer.transform.GetChild(0).GetComponent<tk2dTextMesh>();
		Player.Run(2f);
		// The reading climbs over time, between 30 and 50 after 2 s and exactly 100 after 6 s.
		// After that the tool returns to its shelf, is destroyed and hands off to the stethoscope.
		Assert.InRange(int.Parse(text.text), 30, 50);
		Player.Run(4f);
		Assert.Equal("100", text.text);
		Assert.Equal(-2.35f, thermometer.transform.position.x, 3);
		Assert.False(thermometer.gameObject);
		Assert.True(thermometer.StarParticle.activeSelf && thermometer.StethoScop.activeSelf);
		Assert.False(thermometer.Btn1.GetComponent<ScaleTo>().enabled);
		Assert.True(thermometer.Btn2.GetComponent<ScaleTo>().enabled);
	}

	[Fact]
	public void ThermometerDroppedAwayFromThePointerGoesBackToTheShelf()
	{
		DragThermometer thermometer = Thermometer();
		Player.Press(new Vector3(-2.35f, -3.9f, 0f));
		// (2, 2) misses the pointer's collider at (-1, 0.3).
		Player.MoveMouse(new Vector3(2f, 2f, 0f));
		Player.Frame();
		Player.Release();
		Player.Run(0.5f);
		Assert.Equal(-2.35f, thermometer.transform.position.x, 3);
		Assert.Equal(-3.9f, thermometer.transform.position.y, 3);
		// A missed drop sends the tool back to its shelf and hides the pointer, picked-up marker,
		// text and stethoscope. Only the first button pulses.
		Assert.False(thermometer.Pointer.activeSelf || thermometer.transform.GetChild(2).gameObject.activeSelf);
		Assert.True(thermometer.Btn1.GetComponent<ScaleTo>().enabled);
		Assert.False(thermometer.StethoScop.activeSelf || thermometer.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void StethoscopeOnTheChestRunsTheHeartMachine()
	{
		GameObject tool = Obj("Stethoscope", null, 2.49f, -4.06f, typeof(StethoScript), typeof(BoxCollider), typeof(MeshRenderer), typeof(AudioSource));
		// The tool's and heart's audio start disabled so the asserts can show the stethoscope
		// turning them on.
		tool.GetComponent<AudioSource>().enabled = false;
		Off(Obj("Head", tool, 0f, 0f, typeof(BoxCollider)));
		StethoScript stetho = tool.GetComponent<StethoScript>();
		stetho.StethoPoint = Off(Obj("ChestPoint", null, 0.3f, -1.5f, typeof(BoxCollider)));
		stetho.StethoMachine = Obj("Machine", null, 6f);
		GameObject heart = Obj("Heart", stetho.StethoMachine, 0f, 0f, typeof(AudioSource));
		heart.GetComponent<AudioSource>().enabled = false;
		stetho.BPMachine = Off(Obj("BPMachine"));
		stetho.StarParticle = Off(Obj("Stars"));
		stetho.Btn1 = Pulsing("Btn1", true);
		stetho.Buttons1 = Buttons();
		stetho.Buttons2 = Off(Obj("Buttons2"));
		Player.Press(new Vector3(2.49f, -4.06f, 0f));
		Player.MoveMouse(new Vector3(0.3f, -1.5f, 0f));
		Player.Frame();
		Player.Release();
		// 1.3 s after the drop the machine has slid in from x 6 to 2.26 and the heart is beating:
		// both sounds are on and its scale is below 1.
		Player.Run(1.3f);
		Assert.Equal(2.26f, stetho.StethoMachine.transform.position.x, 3);
		Assert.True(tool.GetComponent<AudioSource>().enabled && heart.GetComponent<AudioSource>().enabled);
		Assert.True(heart.transform.localScale.x < 1f);
		Player.Run(5.5f);
		// 5.5 s later the machine has moved out to x 5 and the heart sound has stopped.
		Assert.Equal(5f, stetho.StethoMachine.transform.position.x, 3);
		Assert.False(heart.GetComponent<AudioSource>().enabled);
		Player.Run(1.2f);
		// The hand-off: the first Buttons1 child is moving, the second is at x -10, Buttons2 and
		// BPMachine are shown, and the stethoscope is destroyed.
		Assert.True(stetho.Buttons1.transform.GetChild(0).GetComponent<moveToNew>().enabled && stetho.Buttons2.activeSelf);
		Assert.Equal(-10f, stetho.Buttons1.transform.GetChild(1).position.x, 3);
		Assert.True(stetho.BPMachine.activeSelf);
		Assert.False(tool);
	}

	[Fact]
	public void OxygenMaskHelpsThePatientAndLeaves()
	{
		GameObject mask = Obj("OxiMask", null, 2f, -4f, typeof(OxiScript), typeof(MeshRenderer));
		Obj("Shadow", mask);
		OxiScript oxi = mask.GetComponent<OxiScript>();
		oxi.OxiScreen = Obj("OxiScreen");
		for (int i = 0; i < 3; i++) Off(Obj("Screen" + i, oxi.OxiScreen));
		oxi.OxiMask = Obj("Mask");
		oxi.Baloons = Off(Obj("Balloons"));
		oxi.NextButton = Obj("Next", null, 5f);
		oxi.Character = Obj("Patient", null, 0f, 0f, typeof(tk2dSprite), typeof(CharacterAnim));
		// isStop starts true so the test can see the mask restart the patient's animation.
		oxi.Character.GetComponent<CharacterAnim>().isStop = true;
		oxi.Steam = Obj("Steam");
		oxi.StarParticles = Off(Obj("Stars"));
		// A press and release with no move starts the treatment: screens 0 and 2 appear and the
		// mask's own renderer hides.
		Player.Press(new Vector3(2f, -4f, 0f));
		Player.Release();
		Assert.True(oxi.OxiScreen.transform.GetChild(0).gameObject.activeSelf && oxi.OxiScreen.transform.GetChild(2).gameObject.activeSelf);
		Assert.False(mask.GetComponent<MeshRenderer>().enabled);
		// After 4.1 s the patient's sprite is "1", the steam stops, the balloons and stars show,
		// Next slides to 2.55, and the screen and mask are destroyed.
		Player.Run(4.1f);
		Assert.False(oxi.Character.GetComponent<CharacterAnim>().isStop);
		Assert.Equal("1", oxi.Character.GetComponent<tk2dSprite>().spriteName);
		Assert.True(oxi.Baloons.activeSelf && oxi.StarParticles.activeSelf && !oxi.Steam.activeSelf);
		Assert.Equal(2.55f, oxi.NextButton.transform.position.x, 3);
		Assert.False(oxi.OxiScreen || oxi.OxiMask);
		// Stopping the animation and pressing again checks that a finished mask restarts nothing.
		oxi.Character.GetComponent<CharacterAnim>().isStop = true;
		Player.Press(new Vector3(2f, -4f, 0f));
		Player.Run(3.1f);
		Assert.True(oxi.Character.GetComponent<CharacterAnim>().isStop);
	}

	[Fact]
	public void CheckUpSceneStartRemovesTheFirstTwoMaskColliders()
	{
		Obj("DMAD", null, 0f, 0f, typeof(RemoteAds), typeof(DMAD));
		CheckUpScript scene = Obj("Scene").AddComponent<CheckUpScript>();
		scene.Masks = Obj("Masks");
		for (int i = 0; i < 3; i++) Obj("Mask" + i, scene.Masks, 0f, 0f, typeof(BoxCollider));
		// One frame runs the scene start-up, which logs the scene event and removes the colliders
		// from the first two masks only.
		Player.Frame();
		Assert.Contains("CheckUpScene", FirebaseAnalytics.Events);
		Assert.Null(scene.Masks.transform.GetChild(0).GetComponent<BoxCollider>());
		Assert.Null(scene.Masks.transform.GetChild(1).GetComponent<BoxCollider>());
		Assert.NotNull(scene.Masks.transform.GetChild(2).GetComponent<BoxCollider>());
	}

	/// <summary>
	/// Every arrow sits at y -3 and is pressed at its own x. The direction flags set afterwards
	/// decide which way its marker travels, and isLeftbtn or isRightBtn picks its side.
	/// </summary>
	static DragObject Arrow(GameObject red, float x, GameObject face, GameObject next, GameObject balloons)
	{
		DragObject arrow = Obj("Arrow", null, x, -3f, typeof(DragObject)).GetComponent<DragObject>();
		arrow.Red = red;
		arrow.SadeFace = face;
		arrow.Next = next;
		arrow.Baloons = balloons;
		return arrow;
	}

	static GameObject Marker(float x, float y)
	{
		GameObject red = Obj("Red", null, x, y, typeof(AudioSource), typeof(Animator));
		// Sound and animation start off so the tests can tell when a marker is moving (sound) and
		// when it has locked (animator).
		red.GetComponent<AudioSource>().enabled = red.GetComponent<Animator>().enabled = false;
		return red;
	}

	[Fact]
	public void EyeCheckLocksBothMarkersThenShowsNext()
	{
		GameManager.Instance.isLeftDone = GameManager.Instance.isRightDone = false;
		GameObject face = Off(Obj("SadFace")), next = Off(Obj("Next")), balloons = Off(Obj("Balloons"));
		GameObject leftRed = Marker(-1.5f, 0.26f), rightRed = Marker(1.6f, 0.26f);
		DragObject left = Arrow(leftRed, -3f, face, next, balloons), right = Arrow(rightRed, 3f, face, next, balloons);
		left.isRight = left.isLeftbtn = true;
		right.isLeft = right.isRightBtn = true;
		Player.Press(new Vector3(-3f, -3f, 0f));
		// Ten frames move the left marker from -1.5 to -1.4, 0.01 per frame, while the sad face
		// shows and the marker's sound plays.
		Player.Run(10f / 60f);
		Assert.Equal(-1.4f, leftRed.transform.position.x, 3);
		Assert.True(face.activeSelf && leftRed.GetComponent<AudioSource>().enabled);
		Player.Run(1f);
		Player.Release();
		// At 0.01 per frame, another second would reach -0.8, but the marker stops at -1.07.
		// Release locks it, starts its animation and hides the face, while Next waits for the
		// other side.
		Assert.Equal(-1.07f, leftRed.transform.position.x, 3);
		Assert.True(leftRed.GetComponent<Animator>().enabled && !face.activeSelf && !next.activeSelf);
		Player.Press(new Vector3(-3f, -3f, 0f));
		Player.Release();
		// A second press on the locked side no longer plays its sound.
		Assert.False(leftRed.GetComponent<AudioSource>().enabled);
		Player.Press(new Vector3(3f, -3f, 0f));
		Player.Run(1f);
		Player.Release();
		// The right marker moves left from 1.6 to 1.22 with y unchanged. With both sides done,
		// Next and the balloons show.
		Assert.Equal(1.22f, rightRed.transform.position.x, 3);
		Assert.Equal(0.26f, rightRed.transform.position.y, 3);
		Assert.True(rightRed.GetComponent<Animator>().enabled && next.activeSelf && balloons.activeSelf);
	}

	[Fact]
	public void EyeMarkerStopsAtTheScreenEdge()
	{
		GameManager.Instance.isLeftDone = GameManager.Instance.isRightDone = false;
		GameObject red = Marker(2.7f, -4.3f), face = Obj("SadFace");
		DragObject right = Arrow(red, 3f, face, Obj("Next"), Obj("Balloons")), down = Arrow(red, -3f, face, null, null);
		right.isRight = right.isLeftbtn = down.isDown = down.isLeftbtn = true;
		// Moved after creation so the down arrow is pressed at (-3, 3), apart from the right arrow
		// at (3, -3).
		down.transform.position = new Vector3(-3f, 3f, 0f);
		Player.Press(new Vector3(3f, -3f, 0f));
		Player.Run(0.5f);
		Player.Release();
		Player.Press(new Vector3(-3f, 3f, 0f));
		Player.Run(0.5f);
		// Starting at (2.7, -4.3), half a second of each move would carry the marker far further,
		// but it stops near (2.835, -4.435), checked within about 0.006.
		Assert.InRange(red.transform.position.x, 2.829f, 2.841f);
		Assert.InRange(red.transform.position.y, -4.441f, -4.429f);
	}
}
