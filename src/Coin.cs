using UnityEngine;

public enum CoinDestroyReason
{
	PLAYER_PICKUP
}

/// <summary>
/// One coin, handed out and taken back by GameCoinManager.
/// </summary>
public class Coin : MonoBehaviour
{
	// True from SpawnCoin until DestroyCoin.
	public bool IsActive;
	public int MonetaryValue = 1;
	// Set by CoinCurveGenerator for coins placed along a jump curve.
	public bool FromCurve;

	public void UpdatePosition(Vector3 position)
	{
		transform.position = position;
	}
}
