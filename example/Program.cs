using System;
using AndroidHost;
using SylaTor;

// The start: launches the app's MainLauncher activity on the stand-in device, pointed at the site
// given as the first argument, prints the screen, and takes typed commands: tap TEXT, menu TITLE,
// back, quit.
static class Program
{
	static int Main (string[] args)
	{
		using (var device = new Device (typeof (Globals).Assembly)) {
			if (args.Length > 0)
				Globals.url = args [0];
			device.Launch ();
			Show (device);
			string line;
			while (!device.Ended && (line = Console.ReadLine ()) != null) {
				string command = line.Trim ();
				bool done;
				if (command == "quit")
					break;
				else if (command.StartsWith ("tap "))
					done = device.Tap (command.Substring (4));
				else if (command.StartsWith ("menu "))
					done = device.Menu (command.Substring (5));
				else if (command == "back")
					done = device.Back ();
				else
					done = false;
				if (done)
					Show (device);
				else
					Console.WriteLine ("Nothing to do for: " + command);
			}
			return device.Crash == null ? 0 : 1;
		}
	}

	static void Show (Device device)
	{
		device.WaitIdle ();
		Console.WriteLine ();
		Console.WriteLine (device.Screen ());
	}
}
