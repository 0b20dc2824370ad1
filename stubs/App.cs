// Stand-in for Mono.Android's Android.App: activities, tab activities, the application context and
// alert dialogs, run by the stand-in device.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidHost;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
	}

	public class Application
	{
		public static Context Context { get; } = new Context ();
	}

	public class Activity : Context
	{
		internal View Content;

		public Intent Intent { get; set; }
		public string Title { get; set; }
		public Activity Parent { get; internal set; }
		public Context BaseContext { get { return Application.Context; } }
		public LayoutInflater LayoutInflater { get { return new LayoutInflater (this); } }

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		internal virtual void Create ()
		{
			OnCreate (null);
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		// A tab's activity finishing finishes the activity that holds the tabs.
		public void Finish ()
		{
			if (Parent != null)
				Parent.Finish ();
			else
				Device.Current.Finish (this);
		}

		public void SetContentView (int layoutResID)
		{
			Content = LayoutInflater.Inflate (layoutResID, null);
		}

		public View FindViewById (int id)
		{
			return Content?.FindViewById (id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return (T)FindViewById (id);
		}

		public void RunOnUiThread (Action action)
		{
			Device.Current.RunOnUiThread (action);
		}

		// The titles of the options menu, and choosing one; only the Sherlock activity has a menu.
		internal virtual IEnumerable<string> MenuTitles { get { yield break; } }

		internal virtual bool SelectMenuItem (string title)
		{
			return false;
		}
	}

	public class ActivityGroup : Activity
	{
	}

	public class TabActivity : ActivityGroup
	{
		public TabHost TabHost { get { return FindViewById<TabHost> (Android.Resource.Id.TabHost); } }
	}

	// Shows its title and message until it is dismissed.
	public class AlertDialog : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog = new AlertDialog ();

			public Builder (Context context)
			{
			}

			public Builder SetTitle (string title)
			{
				dialog.Title = title;
				return this;
			}

			public Builder SetMessage (string message)
			{
				dialog.Message = message;
				return this;
			}

			public AlertDialog Show ()
			{
				Device.Current.Dialog = dialog;
				return dialog;
			}
		}

		public string Title { get; private set; }
		public string Message { get; private set; }

		public void Dismiss ()
		{
			if (Device.Current.Dialog == this)
				Device.Current.Dialog = null;
		}
	}
}
