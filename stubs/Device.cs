// The stand-in phone: runs the app's activities on one UI thread, keeps the activity stack, downloads
// images into their views, and lets a user (the start, or a test) read the screen as text, tap,
// choose menu items and go back.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
	public sealed class Device : IDisposable
	{
		// The UI thread's context: await continuations and web client events come back through it,
		// and it counts the asynchronous work still running.
		sealed class UiContext : SynchronizationContext
		{
			readonly Device device;
			internal int Pending;

			internal UiContext (Device device)
			{
				this.device = device;
			}

			public override void Post (SendOrPostCallback d, object state)
			{
				device.Post (() => d (state));
			}

			public override void Send (SendOrPostCallback d, object state)
			{
				device.Run (() => d (state));
			}

			public override void OperationStarted ()
			{
				Interlocked.Increment (ref Pending);
			}

			public override void OperationCompleted ()
			{
				Interlocked.Decrement (ref Pending);
			}

			public override SynchronizationContext CreateCopy ()
			{
				return this;
			}
		}

		readonly Assembly app;
		// The app's generated resource table, with its Layout, Id, Drawable and Menu classes.
		readonly Type resource;
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		readonly UiContext context;
		readonly Thread thread;
		readonly List<Activity> stack = new List<Activity> ();
		int queued;
		bool launched;

		public static Device Current { get; private set; }
		// The folder the app was built into, with its Resources and Assets.
		public static string Root { get { return AppDomain.CurrentDomain.BaseDirectory; } }
		public TextWriter Output { get; set; }
		public AlertDialog Dialog { get; internal set; }
		public Exception Crash { get; private set; }
		public bool Ended { get { return Crash != null || launched && stack.Count == 0; } }

		public Device (Assembly app)
		{
			this.app = app;
			resource = app.GetTypes ().First (t => t.Name == "Resource" && t.GetNestedType ("Id") != null);
			Output = Console.Out;
			Current = this;
			context = new UiContext (this);
			thread = new Thread (Loop) { IsBackground = true, Name = "UI" };
			thread.Start ();
		}

		void Loop ()
		{
			SynchronizationContext.SetSynchronizationContext (context);
			foreach (Action action in queue.GetConsumingEnumerable ()) {
				try {
					action ();
				} catch (Exception e) {
					// As on a phone, an exception that reaches the UI thread ends the app.
					Crash = e;
					Output.WriteLine ("The app has crashed: " + e);
					queue.CompleteAdding ();
				} finally {
					Interlocked.Decrement (ref queued);
				}
			}
		}

		void Post (Action action)
		{
			Interlocked.Increment (ref queued);
			try {
				queue.Add (action);
			} catch (InvalidOperationException) {
				Interlocked.Decrement (ref queued);
			}
		}

		// Runs on the UI thread and waits for it; default when the app has crashed meanwhile.
		T Run<T> (Func<T> func)
		{
			if (Thread.CurrentThread == thread)
				return func ();
			T result = default (T);
			using (var done = new ManualResetEventSlim ()) {
				Post (() => {
					try {
						result = func ();
					} finally {
						done.Set ();
					}
				});
				while (!done.Wait (50) && Crash == null) {
				}
			}
			return result;
		}

		void Run (Action action)
		{
			Run (() => {
				action ();
				return true;
			});
		}

		internal void RunOnUiThread (Action action)
		{
			if (Thread.CurrentThread == thread)
				action ();
			else
				Post (action);
		}

		public void Dispose ()
		{
			queue.CompleteAdding ();
		}

		// Starts the activity marked MainLauncher, as the phone's launcher does.
		public void Launch ()
		{
			Type main = app.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			launched = true;
			Run (() => StartActivity (new Intent (Application.Context, main)));
		}

		// True once the UI thread has nothing queued and no download or await is outstanding.
		public bool WaitIdle (int timeoutMilliseconds = 10000)
		{
			return WaitFor (() => queued == 0 && context.Pending == 0, timeoutMilliseconds);
		}

		public bool WaitFor (Func<bool> condition, int timeoutMilliseconds = 10000)
		{
			var deadline = DateTime.UtcNow.AddMilliseconds (timeoutMilliseconds);
			int held = 0;
			while (Crash == null && DateTime.UtcNow < deadline) {
				held = condition () ? held + 1 : 0;
				if (held == 3)
					return true;
				Thread.Sleep (20);
			}
			return false;
		}

		Activity Front { get { return stack.LastOrDefault (); } }

		// The front activity's title, then what it shows, one line a part, its menu and any dialog.
		public string Screen ()
		{
			return Run (() => {
				if (Ended)
					return "(the app has ended)";
				var parts = new List<string> { "=== " + Front.Title + " ===" };
				Front.Content?.Render (parts);
				if (Front.MenuTitles.Any ())
					parts.Add ("Menu: " + string.Join (" | ", Front.MenuTitles));
				if (Dialog != null)
					parts.Add ("Dialog: " + Dialog.Title + ": " + Dialog.Message);
				return string.Join (Environment.NewLine, parts);
			});
		}

		// Taps the tab, clickable view or list row whose shown text is the given one, ignoring case.
		public bool Tap (string text)
		{
			return Run (() => !Ended && Dialog == null && Front.Content != null && Tap (Front.Content, text));
		}

		bool Tap (View view, string text)
		{
			if (view.Visibility != ViewStates.Visible)
				return false;
			var host = view as TabHost;
			if (host != null) {
				int tab = host.Tabs.FindIndex (t => Same (t.Label, text));
				if (tab >= 0)
					host.CurrentTab = tab;
				return tab >= 0 || host.CurrentActivity?.Content != null && Tap (host.CurrentActivity.Content, text);
			}
			var list = view as ListView;
			if (list != null)
				return list.TapRow (text);
			if (view.Clickable && Shows (view, text))
				return view.PerformClick ();
			var group = view as ViewGroup;
			return group != null && group.Children.Any (child => Tap (child, text));
		}

		public bool Menu (string title)
		{
			return Run (() => !Ended && Dialog == null && Front.SelectMenuItem (title));
		}

		// Dismisses an open dialog, else presses back on the front activity.
		public bool Back ()
		{
			return Run (() => {
				if (Ended)
					return false;
				if (Dialog != null)
					Dialog.Dismiss ();
				else
					Front.OnBackPressed ();
				return true;
			});
		}

		internal static bool Same (string a, string b)
		{
			return string.Equals (a?.Trim (), b?.Trim (), StringComparison.OrdinalIgnoreCase);
		}

		internal static bool Shows (View view, string text)
		{
			var parts = new List<string> ();
			view.Render (parts);
			return parts.Any (p => Same (p, text)) || Same (string.Join (" | ", parts), text);
		}

		internal void StartActivity (Intent intent)
		{
			if (intent.Action == Intent.ActionChooser) {
				Intent shared = intent.Target;
				Output.WriteLine ("Shared: " + shared.GetStringExtra (Intent.ExtraSubject) + " / " + shared.GetStringExtra (Intent.ExtraText));
				return;
			}
			Activity activity = Create (intent, null);
			stack.Add (activity);
			activity.Create ();
		}

		internal Activity StartChild (Intent intent, Activity parent)
		{
			Activity activity = Create (intent, parent);
			activity.Create ();
			return activity;
		}

		static Activity Create (Intent intent, Activity parent)
		{
			var activity = (Activity)Activator.CreateInstance (intent.Component);
			activity.Intent = intent;
			activity.Parent = parent;
			activity.Title = intent.Component.GetCustomAttribute<ActivityAttribute> ()?.Label;
			return activity;
		}

		internal void Finish (Activity activity)
		{
			stack.Remove (activity);
		}

		// Downloads the image off the UI thread and shows it in the view, unless the view was given
		// another image meanwhile.
		internal void LoadImage (ImageView view, string url)
		{
			view.Url = url;
			view.State = "loading";
			context.OperationStarted ();
			var client = new WebClient ();
			client.DownloadDataTaskAsync (url).ContinueWith (download => {
				client.Dispose ();
				Post (() => {
					if (view.Url == url)
						view.State = download.IsFaulted ? "not loaded" : "loaded";
				});
				context.OperationCompleted ();
			});
		}

		// The file of the app's resource with this id: Resources/<kind>/<name>.*, as the app's
		// Resource class names it.
		internal string ResourcePath (string kind, int id)
		{
			FieldInfo field = resource.GetNestedType (kind)?.GetFields ().FirstOrDefault (f => f.IsLiteral && (int)f.GetRawConstantValue () == id);
			string folder = Path.Combine (Root, "Resources", kind.ToLowerInvariant ());
			string file = field == null || !Directory.Exists (folder) ? null : Directory.GetFiles (folder, field.Name + ".*").FirstOrDefault ();
			if (file == null)
				throw new Resources.NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return file;
		}

		// The id that @+id/NAME (the app's) or @android:id/NAME (the framework's) stands for.
		internal int IdOf (string reference)
		{
			string name = reference.Substring (reference.IndexOf ('/') + 1);
			FieldInfo field = reference.StartsWith ("@android:")
				? typeof (Android.Resource.Id).GetFields ().FirstOrDefault (f => string.Equals (f.Name, name, StringComparison.OrdinalIgnoreCase))
				: resource.GetNestedType ("Id").GetField (name);
			if (field == null)
				throw new Resources.NotFoundException ("No resource found that matches the given name: " + reference);
			return (int)field.GetRawConstantValue ();
		}
	}
}
