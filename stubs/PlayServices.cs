// Stand-ins for the play-services connection result and the on-screen debug console (not those
// libraries): the result carries success and a code; the console prints its text.
using System;

public class GooglePlayConnectionResult
{
	public bool IsSuccess;
	public int code;
}

public static class SimpleDebugConsole
{
	public static void AddConsoleText(string iText, bool iShowTime = false, bool iIsError = false, bool iIsWarning = false, string iColor = "")
	{
		Console.WriteLine("console: " + iText);
	}
}
