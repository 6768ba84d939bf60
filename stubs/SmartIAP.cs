// Stand-in for the SmartIAP app store: it answers unpaid. Only a test's own call sets paid; then
// a purchase is reported bought through OnPurchased, and a restore reports what was bought.
using System;
using System.Collections.Generic;

public class SmartIAP
{
	static SmartIAP instance = new SmartIAP();
	List<string> bought = new List<string>();
	public bool paid;
	public event Action<string> OnPurchased;

	public static SmartIAP Instance()
	{
		return instance;
	}

	public void Purchase(string productId)
	{
		if (!paid)
		{
			Console.WriteLine("store: " + productId + " not paid");
			return;
		}
		bought.Add(productId);
		if (OnPurchased != null) OnPurchased(productId);
	}

	public void RestoreCompletedTransactions()
	{
		if (bought.Count == 0) Console.WriteLine("store: nothing paid to restore");
		foreach (string productId in bought)
		{
			if (OnPurchased != null) OnPurchased(productId);
		}
	}
}
