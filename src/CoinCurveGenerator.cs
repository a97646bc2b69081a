/*
 * Lays coins along a cubic Bezier arc over a jump, adds them to the cell's coin list and flags
 * each one as FromCurve. The jump type stretches the length, raises the height and sets offsets
 * that trim both ends of the curve, and the coin count grows with run speed.
 */
using UnityEngine;


public class CoinCurveGenerator : MonoBehaviour {
    public enum JumpType { STANDARD, SPRING, RAMP };

    static float curveStartOffset = 0;
    static float curveEndOffset = 0;
    public static void GenerateCurve(Vector3 Position, float length, stCell cell, GameCoinManager coinManager, int minCoins, int maxCoins, JumpType jumpType, bool fromCenter, float boostMult)
    {

        int coins = minCoins;
        float height = 1.25f;
    
        if(jumpType == JumpType.STANDARD)
        {
            length *= 1f;
            height = 1.25f;
            curveStartOffset = 0;
            curveEndOffset = 0;
        }
        else if(jumpType == JumpType.RAMP)
        {
           length *= 1.6f;
           height = 1.95f;
           curveStartOffset = 0.1f;
           curveEndOffset = 0.1f;
        }else if(jumpType == JumpType.SPRING)
        {
           length *= 2.5f;
           height = 5.3f;
           curveStartOffset = 0.2f;
           curveEndOffset = 0.2f;
        }
        if (fromCenter)
        {
            Position -= (Vector3.forward * (length / 2));
        }


        // Example: with min 5, max 10 and PlayerRunSpeed/boostMult 0.6, the factor is 2.5*0.2+0.1
        // = 0.6, giving 5 + (int)(5*0.6) = 8 coins. The factor is not clamped, so ratios above
        // 0.76 exceed maxCoins.
        coins +=  (int)((maxCoins - minCoins) * ((2.5f * ((GameData.PlayerRunSpeed / boostMult) - 0.4f)) + 0.1f));
       
        Vector3[] points = new Vector3[coins];
      
        Vector3[] PosNodes = new Vector3[4];
      
        PosNodes[0] = Position;
        PosNodes[3] = Position + (new Vector3(0, 0, length));
        // The inner control points sit a third and two thirds along and are lifted by height, so
        // the arc peaks at three quarters of height.
        PosNodes[1] = (Vector3.Lerp(PosNodes[0], PosNodes[3], 0.33f) + (new Vector3(0, height, 0)));
        PosNodes[2] = (Vector3.Lerp(PosNodes[0], PosNodes[3], 0.66f) + (new Vector3(0, height, 0)));
        // Example: RAMP offsets of 0.1 each with 8 coins give a spacing of 0.8/7, so t runs from
        // 0.1 to 0.9.
        float spacing = (1.0f - (curveStartOffset + curveEndOffset)) / (coins-1);
        for (int i = 0; i < coins; i++)
        {
            Vector3 position = AVUtility.Bezier(PosNodes, (i * spacing) + curveStartOffset);
            points[i] = position;
            cell.m_Coins.Add(coinManager.SpawnCoin((points[i])));
            cell.m_Coins[cell.m_Coins.Count - 1].FromCurve = true;
        }
    }
}
