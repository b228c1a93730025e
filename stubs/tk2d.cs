// Stand-in for 2D Toolkit (tk2d), the sprite and text package the scripts use: plain components that
// keep what the scripts set (colour, sprite name, text, zoom) and draw nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	/// <summary>The name of the sprite last set, so it can be read back.</summary>
	public string spriteName { get; private set; }
	public void SetSprite(string name) => spriteName = name;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1f;
}

public class tk2dButton : MonoBehaviour { }
