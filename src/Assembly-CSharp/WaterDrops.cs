/*
 * Drops the object 0.5 units over 0.7 s, then jumps back to its start and repeats, forever.
 */
using UnityEngine;

public class WaterDrops : MonoBehaviour
{
	private Vector3 position;

	private void Start()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"y",
			base.gameObject.transform.position.y - 0.5f,
			"time",
			0.7f,
			"easetype",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.loop
		}));
	}

	private void Update()
	{
	}
}
