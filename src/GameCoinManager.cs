using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out coins under itself and takes them back into a pool of inactive coins for reuse.
/// </summary>
public class GameCoinManager : MonoBehaviour
{
	// ResourcePaths has no coin entry, so the path lives here.
	public const string CoinPrefabPath = "Coins/Coin";

	static GameCoinManager m_Instance;

	GameObject m_CoinPrefab;
	List<Coin> m_Pool = new List<Coin>();

	void Awake()
	{
		m_Instance = this;
	}

	public static GameCoinManager GetInstance()
	{
		return m_Instance;
	}

	/// <summary>
	/// Returns an active coin at the world position, parented under the manager; null if the coin
	/// prefab won't load.
	/// </summary>
	public Coin SpawnCoin(Vector3 position)
	{
		Coin coin = null;
		// Skip pooled coins that were destroyed along with a parent.
		while (coin == null && m_Pool.Count > 0)
		{
			coin = m_Pool[m_Pool.Count - 1];
			m_Pool.RemoveAt(m_Pool.Count - 1);
		}

		if (coin == null)
		{
			if (m_CoinPrefab == null)
				m_CoinPrefab = Resources.Load(CoinPrefabPath, typeof(GameObject)) as GameObject;
			if (m_CoinPrefab == null)
			{
				Debug.LogError("GameCoinManager.SpawnCoin: Issue loading GameObject from path: " + CoinPrefabPath);
				return null;
			}
			coin = ((GameObject)Instantiate(m_CoinPrefab)).GetComponent<Coin>();
		}

		coin.transform.parent = transform;
		coin.transform.position = position;
		coin.gameObject.SetActive(true);
		coin.IsActive = true;
		coin.FromCurve = false;
		return coin;
	}

	/// <summary>
	/// Deactivates the coin and pools it. Every reason is handled the same way.
	/// </summary>
	public void DestroyCoin(Coin coin, CoinDestroyReason reason)
	{
		coin.IsActive = false;
		coin.gameObject.SetActive(false);
		if (!m_Pool.Contains(coin))
			m_Pool.Add(coin);
	}
}
