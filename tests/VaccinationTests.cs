/*
 * Tests for the vaccination scene's drag tools, band-aid popup and patient sprite. Each test
 * builds its objects with World's helpers, drives input through Player (Press, MoveMouse, Frame,
 * Release, Run over seconds) and then checks component state. The two theories run each tool with
 * isVac both ways and assert that the flag decides which buttons come on, where the tool ends up
 * and whether it is destroyed before or after the last second.
 */
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

public class VaccinationTests : World
{
	/// <summary>
	/// A patient with a tk2dSprite and a CharacterAnim; the spray, injection and vaccine tests hand
	/// it to their tool, and the last test drives it alone.
	/// </summary>
	static GameObject Patient() => Obj("Patient", null, 0f, 0f, typeof(tk2dSprite), typeof(CharacterAnim));

	/// <summary>
	/// Builds a spray can at the shelf x chosen by isVac, wires every object DragSpray is given,
	/// and ends with a press on it, so callers start mid-drag.
	/// </summary>
	DragSpray Spray(bool isVac)
	{
		float shelf = isVac ? -2.35f : 2.35f;
		GameObject can = Obj("Spray", null, shelf, -3.94f, typeof(DragSpray), typeof(MeshRenderer));
		Obj("Look", can);
		DragSpray spray = can.GetComponent<DragSpray>();
		spray.isVac = isVac;
		spray.SprayAfterPick = Off(Obj("Mist", can, 0f, 0f, typeof(BoxCollider), typeof(AudioSource)));
		spray.SprayEffect = Obj("SprayEffect", null, 0f, 0f, typeof(BoxCollider), typeof(tk2dSprite));
		// Alpha starts at zero and the bar's Fill starts at height zero, so the readings taken
		// later come from zero.
		spray.SprayEffect.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		spray.SprayBar = Off(Obj("SprayBar"));
		Obj("Fill", spray.SprayBar).transform.localScale = new Vector3(1f, 0f, 1f);
		spray.Pointer = Off(Obj("Pointer"));
		spray.StarParticle = Off(Obj("Stars"));
		spray.Injection = Off(Obj("Injection"));
		spray.Btn1 = Pulsing("Btn1", true);
		spray.Buttons1 = Buttons();
		// Only in vac mode does Buttons2 carry a running ScaleTo; otherwise it is an inactive
		// object without one, so the ScaleTo check reads false.
		spray.Buttons2 = isVac ? Pulsing("Buttons2", false) : Off(Obj("Buttons2"));
		Player.Press(new Vector3(shelf, -3.94f, 0f));
		return spray;
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SprayFillsItsBarThenTheInjectionComes(bool isVac)
	{
		DragSpray spray = Spray(isVac);
		Player.MoveMouse(new Vector3(0.2f, 0.2f, 0f));
		Player.Run(0.5f);
		// After 0.5 s over the arm, the mist alpha and the bar's Fill height both read 0.3.
		Assert.Equal(0.3f, spray.SprayEffect.GetComponent<tk2dSprite>().color.a, 3);
		Assert.Equal(0.3f, spray.SprayBar.transform.GetChild(0).localScale.y, 3);
		Player.Run(1.2f);
		Player.Release();
		Player.Run(0.5f);
		Assert.True(spray.StarParticle.activeSelf && spray.Injection.activeSelf && !spray.SprayBar.activeSelf);
		// Once released, the can returns to the same shelf x it was built at.
		Assert.Equal(isVac ? -2.35f : 2.35f, spray.transform.position.x, 3);
		Assert.Equal(!isVac, spray.Buttons2.activeSelf && spray.Buttons1.transform.GetChild(0).GetComponent<moveToNew>().enabled);
		Assert.Equal(isVac, spray.Buttons2.GetComponent<ScaleTo>()?.enabled == true);
		Player.Run(1f);
		// Unity's bool conversion of a destroyed object is false, so this checks the can is gone
		// one second later.
		Assert.False(spray.gameObject);
	}

	[Fact]
	public void SprayOffTheArmShowsThePointerAndFillsNothing()
	{
		DragSpray spray = Spray(false);
		Player.MoveMouse(new Vector3(0.2f, 0.2f, 0f));
		Player.Frame();
		// Moving from (0.2, 0.2) to (3, 3) after one frame takes the spray off target: the pointer
		// shows and both readings stay at 0.01.
		Player.MoveMouse(new Vector3(3f, 3f, 0f));
		Player.Run(0.5f);
		Assert.True(spray.Pointer.activeSelf);
		Assert.Equal(0.01f, spray.SprayEffect.GetComponent<tk2dSprite>().color.a, 3);
		Assert.Equal(0.01f, spray.SprayBar.transform.GetChild(0).localScale.y, 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void InjectionGoesIntoTheArmAndEmpties(bool isVac)
	{
		GameObject syringe = Obj("Injection", null, -2.55f, -3.92f, typeof(DragInjection), typeof(AudioSource));
		syringe.GetComponent<AudioSource>().enabled = false;
		// Three hidden Part children come first, so index 2 is the third Part; the press must turn
		// its renderer on.
		for (int i = 0; i < 3; i++) Obj("Part", syringe, 0f, 0f, typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = false;
		DragInjection injection = syringe.GetComponent<DragInjection>();
		injection.isVac = isVac;
		injection.InjectionCollider = Obj("Tip", syringe, 0.5f, 0.5f, typeof(BoxCollider));
		injection.Pullar = Obj("Plunger", null, 1f, 1f);
		injection.Filler = Obj("Filler");
		injection.Pointer = Off(Obj("Pointer", null, 0f, 0f, typeof(BoxCollider)));
		injection.DetEffect = Obj("Mark", null, 0.5f, -0.5f, typeof(tk2dSprite));
		injection.Mask = Off(Obj("Mask"));
		injection.StarParticle = Off(Obj("Stars"));
		injection.Character = Patient();
		injection.Btn1 = Pulsing("Btn1", true);
		injection.Btn2 = isVac ? Off(Obj("Btn2")) : Pulsing("Btn2", false);
		injection.Buttons = Buttons();
		Player.Press(new Vector3(-2.55f, -3.92f, 0f));
		Assert.True(syringe.transform.GetChild(2).GetComponent<MeshRenderer>().enabled && injection.Pointer.activeSelf);
		Player.MoveMouse(new Vector3(-0.5f, -0.5f, 0f));
		Player.Frame();
		Player.Release();
		Player.Run(1.5f);
		// After release and 1.5 s the syringe has tilted to 124 degrees at x 1.5, and the patient
		// is held on sprite "4".
		Assert.Equal(124f, syringe.transform.eulerAngles.z, 3);
		Assert.Equal(1.5f, syringe.transform.position.x, 3);
		Assert.Equal("4", injection.Character.GetComponent<tk2dSprite>().spriteName);
		Assert.True(injection.Character.GetComponent<CharacterAnim>().isStop);
		Assert.True(injection.Filler.transform.localScale.y < 1f && injection.DetEffect.GetComponent<tk2dSprite>().color.a < 1f);
		Player.Run(2.5f);
		Assert.Equal("1", injection.Character.GetComponent<tk2dSprite>().spriteName);
		// After 2.5 s more the plunger is at x 0.55 and the patient is back on sprite "1".
		Assert.Equal(0.55f, injection.Pullar.transform.position.x, 3);
		Assert.True(injection.Mask.activeSelf && injection.StarParticle.activeSelf && !injection.DetEffect.activeSelf);
		Assert.Equal(isVac ? 2.16f : -2.55f, syringe.transform.position.x, 3);
		// In the non-vac run the syringe is already destroyed here; the vac run keeps it at x 2.16
		// until the final second.
		Assert.Equal(!isVac, !syringe);
		Assert.Equal(isVac, injection.Btn2.activeSelf && injection.Buttons.transform.GetChild(1).GetComponent<moveToNew>().enabled);
		Assert.Equal(!isVac, injection.Btn2.GetComponent<ScaleTo>()?.enabled == true);
		Player.Run(1f);
		Assert.False(syringe);
	}

	[Fact]
	public void VaccineDropIsSwallowedAndNextIsEnabled()
	{
		GameObject drop = Obj("Vaccine", null, -2.35f, -3.99f, typeof(DragVaccin), typeof(MeshRenderer), typeof(Animator), typeof(AudioSource));
		// The chained assignment turns both off, so their being enabled later proves the swallow
		// turned them on.
		drop.GetComponent<Animator>().enabled = drop.GetComponent<AudioSource>().enabled = false;
		DragVaccin vaccine = drop.GetComponent<DragVaccin>();
		vaccine.Pointer = Off(Obj("Pointer", null, 0f, -0.3f, typeof(BoxCollider)));
		vaccine.Buttons1 = Obj("Next", null, 0f, 0f, typeof(ScaleTo), typeof(tk2dButton));
		vaccine.Buttons1.GetComponent<ScaleTo>().enabled = vaccine.Buttons1.GetComponent<tk2dButton>().enabled = false;
		vaccine.btn = Pulsing("Btn", true);
		vaccine.Character = Patient();
		// One frame runs before the press on the drop.
		Player.Frame();
		Player.Press(new Vector3(-2.35f, -3.99f, 0f));
		Player.MoveMouse(new Vector3(0f, -0.3f, 0f));
		Player.Frame();
		Player.Release();
		Player.Run(0.5f);
		// Mid-swallow the patient shows "3" and the drop has shrunk below 0.6.
		Assert.Equal("3", vaccine.Character.GetComponent<tk2dSprite>().spriteName);
		Assert.True(drop.transform.localScale.x < 0.6f && drop.GetComponent<Animator>().enabled && drop.GetComponent<AudioSource>().enabled);
		Player.Run(0.6f);
		Assert.Equal("1", vaccine.Character.GetComponent<tk2dSprite>().spriteName);
		Assert.False(vaccine.Character.GetComponent<CharacterAnim>().isStop || vaccine.btn.GetComponent<ScaleTo>().enabled);
		Assert.True(vaccine.Buttons1.GetComponent<ScaleTo>().enabled && vaccine.Buttons1.GetComponent<tk2dButton>().enabled);
	}

	[Fact]
	public void BandAidChosenShowsOnTheArm()
	{
		// The scene component is added only after this object exists.
		Obj("DMAD", null, 0f, 0f, typeof(RemoteAds), typeof(DMAD));
		VaccinationScene scene = Obj("Scene").AddComponent<VaccinationScene>();
		scene.BanPopUp = Obj("BanPopUp", null, 0f, 14f);
		scene.BanApply = Obj("BanApply");
		// BanApply gets children named "0", "1" and "2"; the selection below passes a new object
		// that shares only the name "1", and only child 1 ends up active.
		for (int i = 0; i < 3; i++) Obj(i.ToString(), scene.BanApply);
		scene.StarParticles = Off(Obj("Stars"));
		scene.NextButton = Obj("Next", null, 5f);
		scene.Medic = Off(Obj("Medic"));
		scene.BanBtn = Pulsing("BanBtn", true);
		Player.Frame();
		// One frame is enough for the scene to log its analytics event.
		Assert.Contains("VaccinationScene", FirebaseAnalytics.Events);
		scene.onBanClick(scene.BanBtn);
		Player.Run(0.6f);
		// The popup comes down from y 14 to 0 and goes back to 14 after a choice, while Next
		// slides from x 5 to 2.55.
		Assert.Equal(0f, scene.BanPopUp.transform.position.y, 3);
		Assert.False(scene.BanBtn.GetComponent<ScaleTo>().enabled);
		scene.onBanSelect(Obj("1"));
		Player.Run(0.6f);
		Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => scene.BanApply.transform.GetChild(i).gameObject.activeSelf));
		Assert.True(scene.StarParticles.activeSelf && scene.Medic.activeSelf && scene.BanBtn.GetComponent<ScaleTo>().enabled);
		Assert.Equal(2.55f, scene.NextButton.transform.position.x, 3);
		Assert.Equal(14f, scene.BanPopUp.transform.position.y, 3);
	}

	[Fact]
	public void PatientBlinksUntilStoppedAndAgainAfterStartAnim()
	{
		GameObject patient = Patient();
		tk2dSprite sprite = patient.GetComponent<tk2dSprite>();
		// Blink timing: "1" at 1 s, "2" at 3.1 s, "1" again 0.2 s later; isStop keeps a hand-set
		// "4" for 4 s, and StartAnim restores "1" at once with "2" 3.1 s later.
		Player.Run(1f);
		Assert.Equal("1", sprite.spriteName);
		Player.Run(2.1f);
		Assert.Equal("2", sprite.spriteName);
		Player.Run(0.2f);
		Assert.Equal("1", sprite.spriteName);
		patient.GetComponent<CharacterAnim>().isStop = true;
		sprite.SetSprite("4");
		Player.Run(4f);
		Assert.Equal("4", sprite.spriteName);
		patient.GetComponent<CharacterAnim>().isStop = false;
		patient.GetComponent<CharacterAnim>().StartAnim();
		Assert.Equal("1", sprite.spriteName);
		Player.Run(3.1f);
		Assert.Equal("2", sprite.spriteName);
	}
}
