// Stand-in for the in-app store: nothing is ever paid; the host reports purchases with ReportPurchase.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AVInAppStore
{
	// Kept across Engine.Clear.
	public static event Action<string> OnPurchased;

	// Product ids asked for, and the number of restore requests.
	public static List<string> Requests = new List<string>();
	public static int RestoreRequests;

	static AVInAppStore() { Engine.OnClear += Reset; }
	private static void Reset() { Requests.Clear(); RestoreRequests = 0; }

	public static void Purchase(string productId)
	{
		Console.WriteLine("Store: " + productId + " not paid");
		Requests.Add(productId);
	}

	public static void RestorePurchases()
	{
		Console.WriteLine("Store: restore, nothing to restore");
		RestoreRequests++;
	}

	// Host: reports productId as paid.
	public static void ReportPurchase(string productId)
	{
		if (OnPurchased != null) OnPurchased(productId);
	}
}
