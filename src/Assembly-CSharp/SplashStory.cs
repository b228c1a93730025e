/*
 * Zooms the tk2d camera in a little each frame until the zoom factor reaches 1.04, then shows
 * Next; Back and Next move one scene down or up in build order.
 */
using UnityEngine;

public class SplashStory : MonoBehaviour
{
	public GameObject mycam;
	public GameObject Next;

	private bool isZoom;

	private void Start()
	{
		DMAD.Instance.LogEvent("SplashStory");
		this.isZoom = true;
	}

	public void onBackClick()
	{
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	public void onNextClick()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	private void Update()
	{
		if (this.isZoom)
		{
			// The step is per frame, so starting from 1.0 it takes 200 frames to reach 1.04 and
			// the delay depends on frame rate.
			this.mycam.GetComponent<tk2dCamera>().ZoomFactor = this.mycam.GetComponent<tk2dCamera>().ZoomFactor + 0.0002f;
			if (this.mycam.GetComponent<tk2dCamera>().ZoomFactor >= 1.04f)
			{
				this.Next.SetActive(true);
				this.isZoom = false;
			}
		}
	}
}
