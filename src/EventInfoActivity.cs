/*
 * Renders an event's HTML description as styled text. The event is picked from Globals by intent
 * extras, checked in this order: isActual selects eventActual, otherwise isNews selects
 * eventNewsSelected, otherwise eventSelected. Only the presence of each extra is tested.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views;
using UrlImageViewHelper;

namespace SylaTor
{
	[Activity (Label = "EventInfoActivity")]			
	public class EventInfoActivity : Activity
	{
		private Event _event;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			if (Intent.GetStringExtra("isActual") != null)
			{
				_event = Globals.eventActual;
			}else if (Intent.GetStringExtra("isNews") != null){
				_event = Globals.eventNewsSelected;
			}else{
				_event = Globals.eventSelected;
			}

			this.Title = "EVENT INFO";
			SetContentView (Resource.Layout.EventInfo);

			FindViewById<TextView> (Resource.Id.description).SetText(Android.Text.Html.FromHtml(_event.description), TextView.BufferType.Normal);
			FindViewById<TextView> (Resource.Id.description).SetTypeface (Globals.TitilliumRegular, TypefaceStyle.Normal);
		}
	}
}
