// Stand-in for the tk2d plug-in: the sprite drawn only inside a clip rect (0..1 of its area).
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);
}
