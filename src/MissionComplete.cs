using UnityEngine;

/// <summary>
/// The bar that shows the stars gathered toward the next rank.
/// </summary>
public class MissionComplete : MonoBehaviour
{
	public tk2dClippedSprite RankBar;

	public void SetBarExternal()
	{
		RankBar.ClipRect = new Rect(0, 0, (float)Mission.StarsInRank / Mission.StarsPerRank, 1);
	}
}
