using System.Collections.Generic;

/// <summary>
/// One cell of the track, holding the coins placed on it.
/// </summary>
public class stCell
{
	public List<Coin> m_Coins = new List<Coin>();
}
