// Stand-in for the tk2d plug-in: the sprite.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale = Vector3.one;
}
