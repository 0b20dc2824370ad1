// Stand-in for Mono.Android's Android.Widget: the text, image, layout, list and tab views the app
// uses, and the adapters that fill a list.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using AndroidHost;

namespace Android.Widget
{
	/// <summary>
	/// Widgets print themselves for the screen: a text view gives its non-empty text, an image view
	/// its URL and state or its placeholder's name, a list each row's cells joined by " | ", and a
	/// tab host its labels with the current one bracketed, then the current activity's title and
	/// content.
	/// </summary>
	public class TextView : View
	{
		public enum BufferType
		{
			Normal, Spannable, Editable
		}

		public TextView (Context context) : base (context)
		{
			Text = string.Empty;
		}

		public string Text { get; set; }
		public Typeface Typeface { get; private set; }

		public void SetText (string text, BufferType type)
		{
			Text = text;
		}

		public void SetText (Java.Lang.ICharSequence text, BufferType type)
		{
			// Only the plain text is kept, whereas Android keeps the sequence's styling.
			Text = text.ToString ();
		}

		/// <summary>
		/// The style is ignored here, while Android applies it to the face.
		/// </summary>
		public void SetTypeface (Typeface tf, TypefaceStyle style)
		{
			Typeface = tf;
		}

		internal override void Render (List<string> parts)
		{
			if (!string.IsNullOrEmpty (Text))
				parts.Add (Text);
		}
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context)
		{
		}
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context)
		{
		}

		// The drawable shown until, or instead of, the image at Url.
		internal Drawable Placeholder;
		internal string Url;
		internal string State;

		internal override void Render (List<string> parts)
		{
			if (Url != null)
				parts.Add ("image " + Url + " (" + State + ")");
			else if (Placeholder != null)
				parts.Add ("image " + Placeholder.Name);
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context)
		{
		}

		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public FrameLayout (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context)
		{
		}
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }
	}

	public class AdapterView : ViewGroup
	{
		public class ItemClickEventArgs : EventArgs
		{
			public int Position { get; internal set; }
		}

		public AdapterView (Context context) : base (context)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		internal void PerformItemClick (int position)
		{
			ItemClick?.Invoke (this, new ItemClickEventArgs { Position = position });
		}
	}

	// Makes a row view for every item when the adapter is set; the rows are its children.
	public class ListView : AdapterView
	{
		BaseAdapter adapter;

		public ListView (Context context) : base (context)
		{
		}

		public BaseAdapter Adapter {
			get { return adapter; }
			set {
				adapter = value;
				Children.Clear ();
				for (int i = 0; i < adapter.Count; i++)
					Children.Add (adapter.GetView (i, null, this));
			}
		}

		internal bool TapRow (string text)
		{
			int position = Children.FindIndex (row => Device.Shows (row, text));
			if (position < 0)
				return false;
			PerformItemClick (position);
			return true;
		}

		internal override void Render (List<string> parts)
		{
			foreach (View row in Children) {
				var cells = new List<string> ();
				row.Render (cells);
				parts.Add (string.Join (" | ", cells));
			}
		}
	}

	public class TabWidget : LinearLayout
	{
		public TabWidget (Context context) : base (context)
		{
		}
	}

	// Each tab starts its intent's activity the first time it is selected; the first tab added is
	// selected.
	public class TabHost : FrameLayout
	{
		public class TabSpec : Java.Lang.Object
		{
			internal string Tag;
			internal string Label;
			internal Drawable Icon;
			internal Intent Content;
			internal Activity Activity;

			public TabSpec SetIndicator (string label, Drawable icon)
			{
				Label = label;
				Icon = icon;
				return this;
			}

			public TabSpec SetContent (Intent intent)
			{
				Content = intent;
				return this;
			}
		}

		internal readonly List<TabSpec> Tabs = new List<TabSpec> ();
		int current = -1;

		public TabHost (Context context) : base (context)
		{
		}

		public TabSpec NewTabSpec (string tag)
		{
			return new TabSpec { Tag = tag };
		}

		public void AddTab (TabSpec tabSpec)
		{
			Tabs.Add (tabSpec);
			if (current < 0)
				CurrentTab = 0;
		}

		public int CurrentTab {
			get { return current; }
			set {
				current = value;
				if (Tabs [value].Activity == null)
					Tabs [value].Activity = Device.Current.StartChild (Tabs [value].Content, (Activity)Context);
			}
		}

		internal Activity CurrentActivity { get { return current < 0 ? null : Tabs [current].Activity; } }

		internal override void Render (List<string> parts)
		{
			if (current < 0)
				return;
			parts.Add ("Tabs: " + string.Join (" | ", Tabs.Select ((t, i) => i == current ? "[" + t.Label + "]" : t.Label)));
			parts.Add ("--- " + CurrentActivity.Title + " ---");
			CurrentActivity.Content?.Render (parts);
		}
	}
}
