/*
 * Computes a weekend sale window from the local clock. Saturday and Sunday are sale days, and the
 * two countdown strings measure time to the next Monday or Saturday midnight found by Next.
 */
using UnityEngine;
using System;

public class SaleManager
{
	public static bool IsSaleDay()
	{
		switch (DateTime.Now.DayOfWeek)
		{
		case DayOfWeek.Saturday:
			return true;
			
		case DayOfWeek.Sunday:
			return true;
			
		default:
			return false;
			
		}       
	}
	
	public static string TimeUntilSaleEnd()
	{
		DateTime endTime = SaleManager.Next(DateTime.Now.Date, DayOfWeek.Monday);
		TimeSpan remainingTime = endTime - DateTime.Now;
			
		// Hours, minutes and seconds are zero-padded to two digits, and whole days come from
		// truncating TotalDays; for example, 1.5 days plus 5 minutes prints 1 DAYS 12:05:00.
		string hours 		= (remainingTime.Hours < 10) ? "0" + remainingTime.Hours.ToString() : remainingTime.Hours.ToString();	
		string minutes 		= (remainingTime.Minutes < 10) ? "0" + remainingTime.Minutes.ToString() : remainingTime.Minutes.ToString();
		string seconds 		= (remainingTime.Seconds < 10) ? "0" + remainingTime.Seconds.ToString() : remainingTime.Seconds.ToString();
		
		string result = ((int)remainingTime.TotalDays).ToString() + " DAYS " + hours + ":" + minutes + ":" + seconds;
		return result;	
	}
	
	public static string TimeUntilNextSale()
	{
		DateTime endTime = SaleManager.Next(DateTime.Now.Date, DayOfWeek.Saturday);
		TimeSpan remainingTime = endTime - DateTime.Now;
			
		string hours 		= (remainingTime.Hours < 10) ? "0" + remainingTime.Hours.ToString() : remainingTime.Hours.ToString();	
		string minutes 		= (remainingTime.Minutes < 10) ? "0" + remainingTime.Minutes.ToString() : remainingTime.Minutes.ToString();
		string seconds 		= (remainingTime.Seconds < 10) ? "0" + remainingTime.Seconds.ToString() : remainingTime.Seconds.ToString();
		
		string result = ((int)remainingTime.TotalDays).ToString() + " DAYS " + hours + ":" + minutes + ":" + seconds;
		return result;
	}
	
	/// <summary>
	/// From Saturday (6) to Monday (1): 1 &lt;= 6, so target becomes 8 and 2 days are added. A
	/// target equal to today's weekday moves a full week ahead, so curr itself is never returned.
	/// </summary>
	public static DateTime Next(DateTime curr, DayOfWeek dayOfWeek)	
	{
		int start 	= (int)curr.DayOfWeek;
		int target 	= (int)dayOfWeek;
		
		if (target <= start)
		    target += 7;
		
		return curr.AddDays(target - start);
	}
}
