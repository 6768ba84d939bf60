// Stand-in for the Cashplay SDK and its cash-match server: FindGame opens a match with a new id
// ("match-1", "match-2", ...), ReportGameFinish and ForfeitGame close it. No money moves.
using System;

namespace Cashplay
{
	public enum ErrorCode
	{
		NotInitialized
	}

	public static class Client
	{
		public static event Action<string> OnGameStarted;
		public static event Action<string> OnGameFinished;
		public static event Action OnCanceled;
		public static event Action<ErrorCode> OnError;

		static bool initialized;
		static int matches;
		static string openMatch;

		public static void Init()
		{
			initialized = true;
		}

		public static void FindGame()
		{
			if (!initialized)
			{
				if (OnError != null) OnError(ErrorCode.NotInitialized);
				return;
			}
			openMatch = "match-" + ++matches;
			if (OnGameStarted != null) OnGameStarted(openMatch);
		}

		public static void ReportGameFinish(int score)
		{
			Console.WriteLine("cashplay: score " + score + " reported for " + openMatch);
			string match = openMatch;
			openMatch = null;
			if (OnGameFinished != null) OnGameFinished(match);
		}

		public static void ForfeitGame()
		{
			openMatch = null;
			if (OnCanceled != null) OnCanceled();
		}
	}
}
