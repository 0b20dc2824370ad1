// Stand-in for Mono.Android's Android.Views: views, view groups and the layout inflater, which builds
// views from the app's layout XML (element names give the views, @+id/NAME resolves through the
// app's Resource.Id, @android:id/NAME through Android.Resource.Id).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidHost;

namespace Android.Views
{
	/// <summary>
	/// Builds view trees and prints them: Inflate loads the layout file through Device, Build
	/// creates each element's class by reflection with the inflater's context and sets its id and
	/// text, and Render walks only the visible children so a screen can be printed.
	/// </summary>
	public enum ViewStates
	{
		Visible = 0, Invisible = 4, Gone = 8
	}

	public class View : Java.Lang.Object
	{
		public View (Context context)
		{
			Context = context;
		}

		public View (Context context, IAttributeSet attrs) : this (context)
		{
		}

		public View (Context context, IAttributeSet attrs, int defStyle) : this (context)
		{
		}

		public Context Context { get; private set; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public event EventHandler Click;

		internal bool Clickable { get { return Click != null; } }

		public bool PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
			return Click != null;
		}

		public View FindViewById (int id)
		{
			return Descendants ().FirstOrDefault (v => v.Id == id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return (T)FindViewById (id);
		}

		internal virtual IEnumerable<View> Descendants ()
		{
			yield return this;
		}

		// What the view shows, one part a text, image, row or page.
		internal virtual void Render (List<string> parts)
		{
		}
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View> ();

		public ViewGroup (Context context) : base (context)
		{
		}

		public ViewGroup (Context context, IAttributeSet attrs) : base (context)
		{
		}

		public ViewGroup (Context context, IAttributeSet attrs, int defStyle) : base (context)
		{
		}

		public void AddView (View child)
		{
			Children.Add (child);
		}

		internal override IEnumerable<View> Descendants ()
		{
			return base.Descendants ().Concat (Children.SelectMany (c => c.Descendants ()));
		}

		internal override void Render (List<string> parts)
		{
			foreach (View child in Children.Where (c => c.Visibility == ViewStates.Visible))
				child.Render (parts);
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		const string AndroidNs = "http://schemas.android.com/apk/res/android";
		readonly Context context;

		public LayoutInflater (Context context)
		{
			this.context = context;
		}

		public View Inflate (int resource, ViewGroup root)
		{
			return Inflate (resource, root, root != null);
		}

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			View view = Build (XDocument.Load (Device.Current.ResourcePath ("Layout", resource)).Root);
			if (root == null || !attachToRoot)
				return view;
			root.AddView (view);
			return root;
		}

		View Build (XElement element)
		{
			string name = element.Name.LocalName;
			Type type = new [] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
				.Select (ns => typeof (View).Assembly.GetType (ns + name)).FirstOrDefault (t => t != null);
			// An unknown element throws InvalidOperationException here, where Android throws
			// InflateException.
			if (type == null)
				throw new InvalidOperationException ("Binary XML file: error inflating class " + name);
			var view = (View)Activator.CreateInstance (type, context);
			var id = element.Attribute (XName.Get ("id", AndroidNs));
			if (id != null)
				view.Id = Device.Current.IdOf (id.Value);
			var text = element.Attribute (XName.Get ("text", AndroidNs));
			if (text != null)
				((TextView)view).Text = text.Value;
			foreach (XElement child in element.Elements ())
				((ViewGroup)view).AddView (Build (child));
			return view;
		}
	}
}
