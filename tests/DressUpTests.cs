/*
 * Checks the dress-up scene. Wardrobe buttons open one clothing panel at a time. Clothing items
 * show worn pieces on the patient, and Next slides in once all four kinds are chosen. The Done
 * button leads to an ad request and a pop-up. Scene resets the four clothing flags on
 * GameManager.Instance, builds an ads object and every panel, and runs one frame so the scene's
 * start-up has happened before any click.
 */
using System;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

public class DressUpTests : World
{
	DressUpScene Scene()
	{
		GameManager.Instance.isGolf = GameManager.Instance.isSleev = GameManager.Instance.isSkin = GameManager.Instance.isVest = false;
		GameObject ads = Obj("DMAD", null, 0f, 0f, typeof(RemoteAds), typeof(DMAD));
		ads.GetComponent<RemoteAds>().Loading = Off(Obj("Loading", ads));
		DressUpScene scene = Obj("Scene").AddComponent<DressUpScene>();
		scene.Panel = Off(Obj("Panel"));
		// Each panel has Title at child 0 and Strip at child 1; the test follows the strip's
		// slide.
		GameObject Wardrobe(string name)
		{
			GameObject panel = Off(Obj(name, scene.Panel));
			Obj("Title", panel);
			Obj("Strip", panel);
			return panel;
		}
		scene.GshirtPanel = Wardrobe("GolfShirts");
		scene.halfsleevPanel = Wardrobe("HalfSleeves");
		scene.SkinPanel = Wardrobe("Skins");
		scene.vestPanel = Wardrobe("Vests");
		scene.PopUp = Off(Obj("PopUp"));
		scene.Next = Obj("Next", null, 5f);
		Player.Frame();
		return scene;
	}

	[Fact]
	public void WardrobeButtonsShowOnlyTheirPanel()
	{
		DressUpScene scene = Scene();
		Action[] clicks = { scene.onGolfShirtClick, scene.onHalfSleevClick, scene.onSkinClick, scene.onVestClick };
		GameObject[] panels = { scene.GshirtPanel, scene.halfsleevPanel, scene.SkinPanel, scene.vestPanel };
		for (int i = 0; i < 4; i++)
		{
			clicks[i]();
			Transform strip = panels[i].transform.GetChild(1);
			// A click first puts the strip at x -5.89. 0.5 s later it has slid to 0, with the
			// parent panel and only the clicked wardrobe shown.
			Assert.Equal(-5.89f, strip.localPosition.x, 3);
			Player.Run(0.5f);
			Assert.True(scene.Panel.activeSelf);
			Assert.Equal(new[] { 0, 1, 2, 3 }.Select(p => p == i), panels.Select(p => p.activeSelf));
			Assert.Equal(0f, strip.localPosition.x, 3);
		}
	}

	/// <summary>
	/// The item's object is named after its index in worn, which is the piece it is expected to
	/// show.
	/// </summary>
	DressObjectsSelection Item(DressUpScene scene, GameObject[] worn, GameObject stars, int number)
	{
		DressObjectsSelection item = Obj(number.ToString()).AddComponent<DressObjectsSelection>();
		item.Total = worn.Length;
		item.AfterSelect = worn;
		item.StarParticles = stars;
		item.PopUp = scene.PopUp;
		return item;
	}

	[Fact]
	public void ChosenClothesShowOnThePatientAndNextSlidesIn()
	{
		DressUpScene scene = Scene();
		GameObject stars = Off(Obj("Stars"));
		GameObject[] worn = Enumerable.Range(0, 16).Select(i => Obj("Worn" + i)).ToArray();
		bool[] Shown() => worn.Select(w => w.activeSelf).ToArray();
		DressObjectsSelection shirt = Item(scene, worn, stars, 3), skin = Item(scene, worn, stars, 12);
		shirt.isGshirt = true;
		skin.isSkin = true;
		shirt.onObjectClick();
		// A golf shirt shows worn 3 plus 10 to 14 and hides the rest.
		Assert.Equal(Enumerable.Range(0, 16).Select(i => i == 3 || (i > 9 && i < 15)), Shown());
		Assert.True(stars.activeSelf && GameManager.Instance.isGolf);
		skin.onObjectClick();
		// Choosing a skin leaves only 3 and 12 shown.
		Assert.Equal(Enumerable.Range(0, 16).Select(i => i == 3 || i == 12), Shown());
		Assert.True(GameManager.Instance.isSkin);
		Player.Run(0.5f);
		// With two of the four kinds chosen, Next stays at x 5.
		Assert.Equal(5f, scene.Next.transform.position.x, 3);
		DressObjectsSelection sleeve = Item(scene, worn, stars, 5), vest = Item(scene, worn, stars, 15);
		sleeve.isHalfSleev = vest.isvest = true;
		sleeve.onObjectClick();
		vest.onObjectClick();
		// After the half sleeve and then the vest, only 12 and 15 remain shown.
		Assert.Equal(Enumerable.Range(0, 16).Select(i => i == 12 || i == 15), Shown());
		Player.Run(0.5f);
		// With all four chosen, Next slides from 5 to about 3.7 at 0.5 s and to 2.39 by 1.1 s.
		Assert.Equal(3.695f, scene.Next.transform.position.x, 1);
		Player.Run(0.6f);
		Assert.Equal(2.39f, scene.Next.transform.position.x, 3);
	}

	[Fact]
	public void ItemClickedUnderThePopUpChangesNothing()
	{
		DressUpScene scene = Scene();
		// With the pop-up showing, a click must change neither the worn pieces, the stars nor the
		// vest flag.
		scene.PopUp.SetActive(true);
		GameObject[] worn = { Obj("Worn0"), Off(Obj("Worn1")) };
		DressObjectsSelection item = Item(scene, worn, Off(Obj("Stars")), 1);
		item.isvest = true;
		item.onObjectClick();
		Assert.True(worn[0].activeSelf && !worn[1].activeSelf && !item.StarParticles.activeSelf);
		Assert.False(GameManager.Instance.isVest);
	}

	[Fact]
	public void DoneAsksForACrossPromotionOnceThenShowsThePopUp()
	{
		DressUpScene scene = Scene();
		scene.onDoneClick();
		// The pop-up waits about 3 s: it is hidden at 2.9 s and shown by 3.1 s, with the scene-0
		// ad request logged before it appears.
		Player.Run(2.9f);
		Assert.False(scene.PopUp.activeSelf);
		Assert.Contains("AdRequested_Scene_0", FirebaseAnalytics.Events);
		Player.Run(0.2f);
		Assert.True(scene.PopUp.activeSelf);
		Player.PressKey(KeyCode.Escape);
		Player.Frame();
		Assert.False(scene.PopUp.activeSelf);
		// After Escape closes it, a second Done shows the pop-up at once, and AdRequested is
		// logged only once across both.
		scene.onDoneClick();
		Assert.True(scene.PopUp.activeSelf);
		Assert.Single(FirebaseAnalytics.Events, e => e == "AdRequested");
	}
}
