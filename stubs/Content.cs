// Stand-in for Mono.Android's Android.Content and Android.Content.Res: contexts, intents, and the
// app's resources and assets, read from the files built beside the app.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidHost;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000
	}

	public class Context : Java.Lang.Object
	{
		public const string LayoutInflaterService = "layout_inflater";

		public Res.AssetManager Assets { get { return new Res.AssetManager (); } }
		public Res.Resources Resources { get { return new Res.Resources (); } }

		public Java.Lang.Object GetSystemService (string name)
		{
			// Any other service name gives null in this stub, unlike Android, which returns the
			// matching system service.
			return name == LayoutInflaterService ? new LayoutInflater (this) : null;
		}

		public void StartActivity (Intent intent)
		{
			Device.Current.StartActivity (intent);
		}
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		readonly Dictionary<string, string> extras = new Dictionary<string, string> ();

		public Intent (Context packageContext, Type type)
		{
			Component = type;
		}

		public Intent (string action)
		{
			Action = action;
		}

		public string Action { get; private set; }
		public Type Component { get; private set; }
		public ActivityFlags Flags { get; private set; }
		public string Type { get; private set; }
		internal Intent Target;

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra (string name, string value)
		{
			extras [name] = value;
			return this;
		}

		public string GetStringExtra (string name)
		{
			string value;
			return extras.TryGetValue (name, out value) ? value : null;
		}

		public Intent SetType (string type)
		{
			Type = type;
			return this;
		}

		public static Intent CreateChooser (Intent target, string title)
		{
			return new Intent (ActionChooser) { Target = target }.PutExtra ("android.intent.extra.TITLE", title);
		}
	}
}

namespace Android.Content.Res
{
	public class AssetManager : Java.Lang.Object
	{
		public Stream Open (string fileName)
		{
			return File.OpenRead (Path.Combine (Device.Root, "Assets", fileName));
		}
	}

	public class Resources : Java.Lang.Object
	{
		public class NotFoundException : Exception
		{
			public NotFoundException (string message) : base (message)
			{
			}
		}

		public Drawable GetDrawable (int id)
		{
			// Only the resource file's name is kept; no image is decoded, as it would be on
			// Android.
			return new Drawable { Name = Path.GetFileNameWithoutExtension (Device.Current.ResourcePath ("Drawable", id)) };
		}
	}
}
