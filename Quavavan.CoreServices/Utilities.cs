using System;
using System.Diagnostics;

namespace Quavavan.CoreServices
{
	public class Utilities
	{
		/// <summary>
		/// Opens the address in the user's browser. An empty address opens nothing.
		/// </summary>
		public static void LaunchBrowser(string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				return;
			}

			// Mono's shell execute doesn't open addresses; the desktop's opener does.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				Process.Start("xdg-open", url);
			}
			else
			{
				Process.Start(url);
			}
		}
	}
}
