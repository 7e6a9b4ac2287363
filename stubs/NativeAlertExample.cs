// A plain stand-in for the phone's native alert dialog: it prints which alert was asked for.
using System;

public class NativeAlertExample
{
	public static void ShowAlert() { Console.WriteLine("[alert] ShowAlert"); }

	public static void ShowAlert1() { Console.WriteLine("[alert] ShowAlert1"); }
}
