/*
 * Swings the object 0.3 units to the right of its starting x and back, 0.3 s per leg, forever.
 */
using UnityEngine;

public class PointerScript : MonoBehaviour
{
	private void Start()
	{
		this.MovePointer();
	}

	public void MovePointer()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"x",
			base.gameObject.transform.position.x + 0.3f,
			"time",
			0.3f,
			"easetype",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.pingPong
		}));
	}

	private void Update()
	{
	}
}
