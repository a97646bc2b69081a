// Stand-in for the tk2d plug-in: a sprite collection (only named as a type by src/tk2dRuntime).
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
