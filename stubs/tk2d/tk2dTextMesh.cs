// Stand-in for the tk2d plug-in: the text label.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	private string mText = "";
	public Vector3 scale = Vector3.one;

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}

	// Rough size: half a unit per char wide, one unit tall, left-aligned at the origin.
	public Bounds GetEstimatedMeshBoundsForString(string s)
	{
		int n = s == null ? 0 : s.Length;
		Vector3 size = new Vector3(n * 0.5f * scale.x, 1f * scale.y, 0f);
		return new Bounds(new Vector3(size.x * 0.5f, 0f, 0f), size);
	}
}
