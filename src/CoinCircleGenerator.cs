/*
 * Spawns a ring of coins under a holder object, spins it and eases the ring radius toward a
 * target, and on collection shrinks the ring before paying out the remaining coins together.
 * OnStart creates the holder and coins and must precede OnUpdate and Release, and it also adds the
 * coins to the cell's list. The public CollectAllCoins only sets the target to zero and starts a
 * timer, and after timeTillCollect seconds OnUpdate runs the private overload, which credits and
 * destroys the coins.
 */
using UnityEngine;
using System.Collections.Generic;
public class CoinCircleGenerator
{
	public GameObject coin;
	Coin[] coins;
	int coinsInCircle = 30;
	float ringSpeed = 5.0f;
	float radius = 0.55f;
	float moveTarget;
	float currentMoveAmount;
	GameObject coinHolder;
	Transform coinHolderTran;

	bool collected;
	float timeTillCollect = 0.5f;
	public bool active = false;

	GameCoinManager m_CoinManager;
	stCell m_Cell;
	float collectTime = 0;
	public void OnStart(stCell cell, GameCoinManager coinManager, int amount, Vector3 startPos)
	{
		coinsInCircle = amount;
		m_Cell = cell;
		coinHolder = new GameObject();
		coinHolderTran = coinHolder.transform;
		coinHolderTran.position = startPos;
		coins = new Coin[coinsInCircle];
		for (int i = 0; i < coins.Length; i++)
		{
			coins[i] = coinManager.SpawnCoin(new Vector3(0, 0, 0) + startPos);
			cell.m_Coins.Add(coins[i]);
			coins[i].transform.parent = coinHolderTran;
		}

		active = true;
		moveTarget = radius;
		collectTime = 0;
		collected = false;
		ringSpeed = 3.0f;
	}



	public Vector3 GetRingPos()
	{
		if (coinHolderTran != null)
		{
			return coinHolderTran.position;
		}
		else
		{
			return Vector3.up * 1000;
		}
	}
	public void CollectAllCoins(GameCoinManager CoinManager)
	{
		if (!collected)
		{

			moveTarget = 0;
			collected = true;
			m_CoinManager = CoinManager;
			ringSpeed = 5.0f;
		}
	}

	void CollectAllCoins()
	{
		for (int i = 0; i < coins.Length; i++)
		{
			if (coins[i].IsActive)
			{
				GameData.AddCoinsToRun(coins[i].MonetaryValue);
				if (GamePlayer.GamePlayerPlayerState == PlayerState.Flying)
				{
					Mission.AddProgressToMissions(MissionType.CollectCoinsWithGlider, coins[i].MonetaryValue);
				}
				NMenuManager.Manager.UpdateCoinDisplay();
				GameData.CoinHUDString = GameData.CoinsCollectedOnRun.ToString();
				GameData.AddScoreToRun(10 * GameData.ScoreMultiplier);
				m_Cell.m_Coins.Remove(coins[i]);
				m_CoinManager.DestroyCoin(coins[i], CoinDestroyReason.PLAYER_PICKUP);
				if (i == coins.Length - 1)
				{
					GameAudioController.PlayCoin(false);
				}
			}
		}
		active = false;
	}

	public void OnUpdate()
	{
		// Lerping by deltaTime times ringSpeed eases the radius toward moveTarget, opening out to
		// 0.55 at speed 3 after OnStart and closing at speed 5 after collection.
		currentMoveAmount = Mathf.Lerp(currentMoveAmount, moveTarget, Time.deltaTime * ringSpeed);
		coinHolderTran.RotateAround(coinHolderTran.position, Vector3.forward, 1);
		if (collected)
		{
			if (collectTime > timeTillCollect)
			{
				CollectAllCoins();
			}
			else
			{

				collectTime += Time.deltaTime;
			}
		}

		for (int i = 0; i < coins.Length; i++)
		{
			// Spaces coins evenly, so with 30 coins each sits 12 degrees after the previous one.
			MoveAtAngle(coins[i], (360f / coins.Length) * i);
		}
	}
	public void Release()
	{
		for (int i = 0; i < coins.Length; i++)
		{
			if (coins[i].transform != null)
			{
				// Surviving coins are reparented to the coin manager before the holder is
				// destroyed, since destroying a parent destroys its children.
				coins[i].transform.parent = GameCoinManager.GetInstance().transform;
			}
		}
		GameObject.Destroy(coinHolder);
		coinHolderTran = null;
		active = false;
	}
	void MoveAtAngle(Coin objectToMove, float angle)
	{

		if (objectToMove.IsActive)
		{
			angle *= Mathf.Deg2Rad;
			float x = currentMoveAmount * Mathf.Cos(angle);
			float y = currentMoveAmount * Mathf.Sin(angle);
			// Local position is written only while the radius is more than 0.1 from its target, so
			// coins settle near 0.45 for a target of 0.55. UpdatePosition still runs every frame
			// because the spin keeps moving their world position.
			if (Mathf.Abs(currentMoveAmount - moveTarget) > 0.1f)
			{
				objectToMove.transform.localPosition = new Vector3(x, y, 0);
			}
			objectToMove.UpdatePosition(objectToMove.transform.position);
		}
	}
}
