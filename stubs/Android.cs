// Stand-in for Mono.Android's small namespaces: the framework's own resource ids (Android.Resource),
// Android.OS, Android.Util, Android.Graphics, Android.Text and Android.Webkit.
using System.Net;
using System.Text.RegularExpressions;
using Android.Content.Res;

namespace Android
{
	public sealed class Resource
	{
		public sealed class Id
		{
			public const int Home = 16908332;
			public const int List = 16908298;
			public const int TabContent = 16908305;
			public const int TabHost = 16908306;
			public const int Tabs = 16908307;
		}
	}
}

namespace Android.Net
{
	// The app imports this namespace and calls nothing in it.
	internal static class Namespace
	{
	}
}

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
	}

	public enum BuildVersionCodes
	{
		EclairMr1 = 7,
		IceCreamSandwich = 14
	}

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.IceCreamSandwich; } }
		}
	}
}

namespace Android.Util
{
	public interface IAttributeSet
	{
	}
}

namespace Android.Graphics
{
	public enum TypefaceStyle
	{
		Normal, Bold, Italic, BoldItalic
	}

	public class Typeface : Java.Lang.Object
	{
		public string Asset { get; private set; }

		// As on a phone, a font missing from the assets throws.
		public static Typeface CreateFromAsset (AssetManager mgr, string path)
		{
			mgr.Open (path).Dispose ();
			return new Typeface { Asset = path };
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		public string Name { get; internal set; }
	}
}

namespace Android.Text
{
	public interface ISpanned : Java.Lang.ICharSequence
	{
	}

	public static class Html
	{
		class Spanned : Java.Lang.Object, ISpanned
		{
			internal string text;

			public override string ToString ()
			{
				return text;
			}
		}

		// The HTML's text: tags dropped, line breaks and paragraphs kept as new lines, entities decoded.
		public static ISpanned FromHtml (string source)
		{
			string text = Regex.Replace (source, @"\s+", " ");
			text = Regex.Replace (text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, @"</?(p|div|h\d|li)(\s[^>]*)?>", "\n\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, @"<[^>]*>", "");
			text = Regex.Replace (text, @" *\n *", "\n");
			text = Regex.Replace (text, @"\n{3,}", "\n\n");
			return new Spanned { text = WebUtility.HtmlDecode (text).Trim () };
		}
	}
}

namespace Android.Webkit
{
	public class WebSettings : Java.Lang.Object
	{
		public enum PluginState
		{
			On, OnDemand, Off
		}

		public bool JavaScriptEnabled { get; set; }
		public bool AllowFileAccess { get; set; }
		public bool PluginsEnabled { get; set; }

		public void SetPluginState (PluginState state)
		{
			PluginsEnabled = state != PluginState.Off;
		}
	}

	public class WebChromeClient : Java.Lang.Object
	{
	}

	// Keeps the HTML it is given; the device shows it as it is.
	public class WebView : Android.Views.View
	{
		public WebView (Android.Content.Context context) : base (context)
		{
			Settings = new WebSettings ();
		}

		public WebSettings Settings { get; private set; }
		internal string Data;

		public void SetWebChromeClient (WebChromeClient client)
		{
		}

		public void LoadData (string data, string mimeType, string encoding)
		{
			Data = data;
		}

		internal override void Render (System.Collections.Generic.List<string> parts)
		{
			if (Data != null)
				parts.Add ("web: " + Data);
		}
	}
}
