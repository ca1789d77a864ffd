/*
 * Entry point: STA thread for Windows Forms; StartupRunner does all startup.
 */
using System;

namespace FreeDiscBurner
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Startup.StartupRunner.Run();
		}
	}
}
