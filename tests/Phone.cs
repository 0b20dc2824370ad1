/*
 * Runs the app against a local copy of the sample site: the constructor serves the site folder
 * beside the test binaries over HttpListener on a free loopback port, points Globals.url at it,
 * clears the stored event picks and launches the device. Serve answers each request from a
 * replaced body first, else from the file, else with 404. Screen, Tap and Back wait for the device
 * to go idle and assert it has not crashed, so each returns the settled screen. Tests run one at a
 * time because Globals is static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AndroidHost;
using SylaTor;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace SylaTor.Tests
{
	// The app launched on the stand-in device against the sample site, served on 127.0.0.1; a test
	// may replace a feed's body, or drop the feed (null).
	sealed class Phone : IDisposable
	{
		readonly HttpListener listener = new HttpListener ();
		readonly Dictionary<string, string> replaced;
		public readonly Device Device;
		public readonly StringWriter Output = new StringWriter ();
		public readonly string Url;

		public Phone (Dictionary<string, string> replaced = null)
		{
			this.replaced = replaced ?? new Dictionary<string, string> ();
			// Binding port 0 lets the system pick a free port, which is released at once for the
			// HttpListener to take.
			var socket = new TcpListener (IPAddress.Loopback, 0);
			socket.Start ();
			Url = "http://127.0.0.1:" + ((IPEndPoint)socket.LocalEndpoint).Port;
			socket.Stop ();
			listener.Prefixes.Add (Url + "/");
			listener.Start ();
			Task.Run (Serve);
			Device = new Device (typeof (Globals).Assembly) { Output = Output };
			Globals.url = Url;
			Globals.eventSelected = Globals.eventNewsSelected = Globals.eventActual = null;
			Device.Launch ();
		}

		async Task Serve ()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					// Closing the listener in Dispose makes this call throw, which ends the loop.
					context = await listener.GetContextAsync ();
				} catch (Exception) {
					return;
				}
				string path = context.Request.Url.AbsolutePath, body;
				string file = Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "site" + path);
				byte[] data = replaced.TryGetValue (path, out body) ? (body == null ? null : Encoding.UTF8.GetBytes (body))
					: File.Exists (file) ? File.ReadAllBytes (file) : null;
				context.Response.StatusCode = data == null ? 404 : 200;
				if (data != null) {
					context.Response.ContentLength64 = data.Length;
					context.Response.OutputStream.Write (data, 0, data.Length);
				}
				context.Response.Close ();
			}
		}

		public string Screen ()
		{
			Device.WaitIdle ();
			Assert.Null (Device.Crash);
			return Device.Screen ();
		}

		public string Tap (string text)
		{
			Device.WaitIdle ();
			Assert.True (Device.Tap (text), "nothing to tap: " + text);
			return Screen ();
		}

		public string Back ()
		{
			Device.WaitIdle ();
			Assert.True (Device.Back ());
			return Screen ();
		}

		public void Dispose ()
		{
			Device.Dispose ();
			listener.Close ();
		}
	}
}
