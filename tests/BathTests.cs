/*
 * Runs the bath scene's five drag tools (shampoo, soap, shower, dryer, towel) through simulated
 * presses, mouse moves and elapsed time. It then checks the spots, progress bar, buttons and
 * hand-off objects each tool leaves behind. Each test builds its tool and linked objects, assigns
 * them to the tool's public fields, drags from the tool's shelf position onto its targets and
 * advances time with Player. Spots and Bar build the shared spot groups and progress bar. Drag
 * leaves the button held so each test chooses when to release.
 */
using UnityEngine;
using Xunit;

public class BathTests : World
{
	/// <summary>
	/// The first child starts with zero height, and the tests read that child's localScale.y as the
	/// reported progress, for example 0.6 from the dryer.
	/// </summary>
	static GameObject Bar()
	{
		GameObject bar = Off(Obj("ProgressBar"));
		Obj("Fill", bar).transform.localScale = new Vector3(1f, 0f, 1f);
		return bar;
	}

	/// <summary>
	/// Creates one child per x value, each with a collider and a sprite. All children start with
	/// the same scale and alpha, so a test can see which ones a tool has grown, shrunk or faded.
	/// </summary>
	static GameObject Spots(string name, float scale, float alpha, params float[] xs)
	{
		GameObject spots = Obj(name);
		foreach (float x in xs)
		{
			GameObject spot = Obj("Spot", spots, x, 0f, typeof(BoxCollider), typeof(tk2dSprite));
			spot.transform.localScale = new Vector3(scale, scale, 1f);
			spot.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alpha);
		}
		return spots;
	}

	/// <summary>
	/// The press comes first so the tool is picked up at its own position before the pointer moves.
	/// The single frame lets the drag register without releasing.
	/// </summary>
	static void Drag(Vector3 from, Vector3 to)
	{
		Player.Press(from);
		Player.MoveMouse(to);
		Player.Frame();
	}

	DragShampoo Shampoo()
	{
		// The position matches the press point used by the tests, so the press lands on the bottle
		// and this is the shelf position it must return to.
		DragShampoo shampoo = Obj("Shampoo", null, -2.31f, -3.91f, typeof(DragShampoo), typeof(MeshRenderer)).GetComponent<DragShampoo>();
		shampoo.ShampooEffect = Spots("ShampooEffect", 0.2f, 1f, 0.5f, 0.2f, 1f);
		shampoo.Pointer = Off(Obj("Pointer"));
		shampoo.Soap = Off(Obj("Soap"));
		shampoo.ShampoParticle = Off(Obj("ShampooParticle"));
		shampoo.ToolParticle = Off(Obj("ToolParticle"));
		shampoo.Btn1 = Pulsing("Btn1", true);
		shampoo.Btn2 = Pulsing("Btn2", false);
		return shampoo;
	}

	[Fact]
	public void ShampooLathersThreeSpotsInTurn()
	{
		DragShampoo shampoo = Shampoo();
		Transform spots = shampoo.ShampooEffect.transform;
		// The drop point x 0.5 is on the first spot. The expected values show the spots filling
		// one after another: after 4 s spot 0 is at scale 1 while spot 1 keeps its starting 0.2,
		// and 8 s later spots 1 and 2 are full too.
		Drag(new Vector3(-2.31f, -3.91f, 0f), new Vector3(0.5f, 0f, 0f));
		Player.Release();
		Player.Run(4f);
		Assert.Equal(1f, spots.GetChild(0).localScale.x, 3);
		Assert.Equal(0.2f, spots.GetChild(1).localScale.x, 3);
		Player.Run(8f);
		Assert.Equal(1f, spots.GetChild(1).localScale.y, 3);
		Assert.Equal(1f, spots.GetChild(2).localScale.x, 3);
		// When finished, the bottle is expected back at its shelf x and destroyed. Unity's bool
		// conversion of a destroyed object is false, which Assert.False relies on.
		Assert.Equal(-2.31f, shampoo.transform.position.x, 3);
		Assert.False(shampoo.gameObject);
		Assert.True(shampoo.Soap.activeSelf && shampoo.ToolParticle.activeSelf && shampoo.Btn2.GetComponent<ScaleTo>().enabled);
	}

	[Fact]
	public void ShampooReleasedAwayFromTheBodyGoesBackToTheShelf()
	{
		DragShampoo shampoo = Shampoo();
		// (3, 3) is away from every spot; the pointer hint is shown while the bottle is dragged.
		Drag(new Vector3(-2.31f, -3.91f, 0f), new Vector3(3f, 3f, 0f));
		Assert.True(shampoo.Pointer.activeSelf);
		Player.Release();
		// Within a second of release the bottle is back at both shelf coordinates, the hint and
		// soap stay hidden, the first button pulses again and no spot has grown past 0.2.
		Player.Run(1f);
		Assert.Equal(-2.31f, shampoo.transform.position.x, 3);
		Assert.Equal(-3.91f, shampoo.transform.position.y, 3);
		Assert.False(shampoo.Pointer.activeSelf || shampoo.Soap.activeSelf);
		Assert.True(shampoo.Btn1.GetComponent<ScaleTo>().enabled);
		Assert.Equal(0.2f, shampoo.ShampooEffect.transform.GetChild(0).localScale.x, 3);
	}

	[Fact]
	public void SoapRubsTheSpotsFullThenTheShowerComes()
	{
		GameObject tool = Obj("Soap", null, 2.31f, -3.91f, typeof(DragSoap), typeof(MeshRenderer), typeof(AudioSource), typeof(ScaleTo));
		ScaleTo pulse = tool.GetComponent<ScaleTo>();
		// The pulse starts disabled so the test can show the soap switching it on once rubbing
		// starts.
		pulse.enabled = false;
		pulse.Speed = 0.005f;
		pulse.ScaleDown = 0.9f;
		pulse.ScaleUp = 1.1f;
		Off(Obj("Bubbles", tool));
		DragSoap soap = tool.GetComponent<DragSoap>();
		soap.SoapEffect = Spots("SoapEffect", 0.1f, 1f, 0f, 0.5f, 4f);
		soap.SoapEffect.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
		soap.ShampooEffect = Obj("ShampooEffect");
		soap.ShowerEffect = Off(Obj("ShowerEffect"));
		soap.BubbleParticle = Off(Obj("BubbleParticle"));
		soap.ToolParticle = Off(Obj("ToolParticle"));
		soap.ProgressBar = Bar();
		soap.Shower = Off(Obj("Shower"));
		soap.Btn1 = Pulsing("Btn1", true);
		soap.Buttons1 = Buttons();
		soap.Buttons2 = Off(Obj("Buttons2"));
		// x 0.25 sits between the spots at 0 and 0.5, while the spot at x 4 is out of reach.
		Drag(new Vector3(2.31f, -3.91f, 0f), new Vector3(0.25f, 0f, 0f));
		// Five frames of rubbing grow spot 0 past 0.3 from its 0.1 start and turn on the bubbles,
		// pulse, sound and progress bar.
		Player.Run(5f / 60f);
		Assert.True(soap.SoapEffect.transform.GetChild(0).localScale.x > 0.3f);
		Assert.True(soap.BubbleParticle.activeSelf && pulse.enabled && tool.GetComponent<AudioSource>().enabled && soap.ProgressBar.activeSelf);
		Player.Run(0.5f);
		Player.Release();
		// After release, spot 1 is full and the shower effect has replaced the shampoo effect.
		Assert.Equal(1f, soap.SoapEffect.transform.GetChild(1).localScale.x, 3);
		Assert.True(soap.ShowerEffect.activeSelf && !soap.ShampooEffect.activeSelf);
		Player.Run(1.5f);
		// 1.5 s later the first Buttons1 child is moving, Buttons2 and the shower are shown, and
		// the soap is destroyed.
		Assert.True(soap.Buttons2.activeSelf && soap.Buttons1.transform.GetChild(0).GetComponent<moveToNew>().enabled);
		Assert.True(soap.Shower.activeSelf);
		Assert.False(tool);
	}

	[Fact]
	public void ShowerWashesTheSoapAwayThenTheDryerComes()
	{
		GameObject tool = Obj("Shower", null, -2.95f, -1.83f, typeof(DragShower), typeof(AudioSource));
		DragShower shower = tool.GetComponent<DragShower>();
		shower.ShowerAfterPick = Off(Obj("Spray", tool, 0f, 0f, typeof(BoxCollider)));
		shower.SoapEffect = Spots("SoapEffect", 1f, 1f, 0f, 0.5f, 4f);
		shower.Drops = Spots("Drops", 1f, 0f, 0f);
		shower.Pointer = Obj("Pointer");
		shower.Dryer = Off(Obj("Dryer"));
		shower.ToolParticle = Off(Obj("ToolParticle"));
		shower.ProgressBar = Bar();
		shower.Btn1 = Pulsing("Btn1", true);
		shower.Btn2 = Pulsing("Btn2", false);
		Drag(new Vector3(-2.95f, -1.83f, 0f), new Vector3(0.25f, 0f, 0f));
		// After nine frames spot 0 has shrunk from 1 to 0.7 and the drop sprite's alpha has risen
		// from 0 to 0.1.
		Player.Run(9f / 60f);
		Transform spot = shower.SoapEffect.transform.GetChild(0);
		Assert.Equal(0.7f, spot.localScale.x, 3);
		Assert.Equal(0.1f, shower.Drops.transform.GetChild(0).GetComponent<tk2dSprite>().color.a, 3);
		Player.Run(0.4f);
		// 0.4 s later both spots near the drag point are hidden, even though the progress fill has
		// only reached 0.011.
		Assert.False(spot.gameObject.activeSelf || shower.SoapEffect.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal(0.011f, shower.ProgressBar.transform.GetChild(0).localScale.y, 3);
		Player.Run(0.5f);
		Player.Release();
		// On release the dryer and the second button's pulse appear, the whole soap group is
		// hidden and the shower is destroyed.
		Assert.True(shower.Dryer.activeSelf && shower.Btn2.GetComponent<ScaleTo>().enabled && !shower.SoapEffect.activeSelf);
		Assert.False(tool);
	}

	[Fact]
	public void DryerBlowsTheBubblesAwayThenTheTowelComes()
	{
		GameObject tool = Obj("Dryer", null, 2.8f, -5.58f, typeof(DragDryer), typeof(AudioSource));
		DragDryer dryer = tool.GetComponent<DragDryer>();
		Obj("Look", tool);
		dryer.DryerAfterPick = Off(Obj("Air", tool, 0f, 0f, typeof(BoxCollider)));
		// Bubbles at x 0 to 0.3 lie under the drag point at x 0.1; the one at x 5 does not.
		dryer.BubblesEffect = Spots("Bubbles", 1f, 1f, 0f, 0.1f, 0.2f, 0.3f, 5f);
		dryer.Pointer = Obj("Pointer");
		dryer.ToolParticle = Off(Obj("ToolParticle"));
		dryer.ProgressBar = Bar();
		dryer.Btn1 = Pulsing("Btn1", true);
		dryer.Buttons1 = Buttons();
		dryer.Buttons2 = Off(Obj("Buttons2"));
		dryer.Towel = Off(Obj("Towel"));
		Drag(new Vector3(2.8f, -5.58f, 0f), new Vector3(0.1f, 0f, 0f));
		Player.Run(59f / 60f);
		// 59 frames fade bubble 3 to alpha 0.4 and fill the bar to 0.6, and Buttons2 is still
		// hidden.
		Assert.Equal(0.4f, dryer.BubblesEffect.transform.GetChild(3).GetComponent<tk2dSprite>().color.a, 3);
		Assert.Equal(0.6f, dryer.ProgressBar.transform.GetChild(0).localScale.y, 3);
		Assert.False(dryer.Buttons2.activeSelf);
		Player.Run(1f);
		// The dryer is expected back at its shelf x while the button is still held.
		Assert.Equal(2.8f, tool.transform.position.x, 3);
		Player.Release();
		Assert.True(dryer.Buttons2.activeSelf && !dryer.BubblesEffect.activeSelf && dryer.Buttons1.transform.GetChild(1).GetComponent<moveToNew>().enabled);
		// The out-of-reach bubble at x 5 keeps full alpha even though its group is hidden.
		Assert.Equal(1f, dryer.BubblesEffect.transform.GetChild(4).GetComponent<tk2dSprite>().color.a, 3);
		Player.Run(1f);
		Assert.True(dryer.Towel.activeSelf);
		Assert.False(tool);
	}

	[Fact]
	public void TowelWipesTheBubblesAndNextSlidesIn()
	{
		GameObject tool = Obj("Towel", null, -2.49f, -3.84f, typeof(DragTowel), typeof(AudioSource));
		DragTowel towel = tool.GetComponent<DragTowel>();
		towel.TowelAfterPick = Off(Obj("Wipe", tool, 0f, 0f, typeof(BoxCollider)));
		towel.BubblesEffect = Spots("Bubbles", 1f, 1f, 0f, 0.1f, 0.2f, 0.3f);
		towel.Pointer = Obj("Pointer");
		towel.NextButton = Obj("Next", null, 5f);
		towel.Baloons = Off(Obj("Balloons"));
		towel.ProgressBar = Bar();
		towel.Btn = Pulsing("Btn", true);
		Drag(new Vector3(-2.49f, -3.84f, 0f), new Vector3(0.1f, 0f, 0f));
		Player.Run(0.5f);
		Assert.True(tool.GetComponent<AudioSource>().enabled && towel.TowelAfterPick.activeSelf);
		// Half a second of wiping takes bubble 0 from alpha 1 to 0.69 and turns on the wipe child
		// and the sound.
		Assert.Equal(0.69f, towel.BubblesEffect.transform.GetChild(0).GetComponent<tk2dSprite>().color.a, 3);
		Player.Run(1.2f);
		Player.Release();
		Player.Run(0.5f);
		// After release the balloons show, the bubbles and bar hide, Next slides from x 5 to 2.54,
		// and the towel is back on its shelf with its DragTowel removed.
		Assert.True(towel.Baloons.activeSelf && !towel.BubblesEffect.activeSelf && !towel.ProgressBar.activeSelf);
		Assert.Equal(2.54f, towel.NextButton.transform.position.x, 3);
		Assert.Equal(-2.49f, tool.transform.position.x, 3);
		Assert.Null(tool.GetComponent<DragTowel>());
	}
}
