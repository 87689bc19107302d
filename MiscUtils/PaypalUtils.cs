/*
 * Opens a fixed donation web address through the shell and silently ignores the three caught
 * launch failures, so a failed launch shows no error.
 */
using System;
using System.Diagnostics;

namespace MiscUtils
{
	public class PaypalUtils
	{
		public static void Donate()
		{
			string url = "https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID";

			try
			{
				Process.Start(url);
			}
			catch (System.ComponentModel.Win32Exception)
			{
			}
			catch (System.ObjectDisposedException)
			{
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}
	}
}
