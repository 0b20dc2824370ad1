/*
 * Process-wide static state shared between activities. A list or detail screen stores the chosen
 * item here before starting the next activity, which reads it in OnCreate instead of receiving it
 * through the intent. It also holds the base url that request and image paths are appended to, and
 * four typefaces loaded from the app's assets when the class is first used.
 */
using Android.App;
using Android.Graphics;

namespace SylaTor
{
	public static class Globals
	{
		public static Typeface TitilliumBold = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "Titillium-Bold.otf");
		public static Typeface TitilliumRegular = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "Titillium-Regular.otf");
		public static Typeface TitilliumLight = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "Titillium-Light.otf");
		public static Typeface TitilliumBlack = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "Titillium-Black.otf");

		public static Event eventActual = null;
		public static Event eventSelected = null;
		public static Event eventNewsSelected = null;
		public static News newsSelected = null;
		public static VideoItem videoSelected = null;
		public static PhotoalbumItem photoalbumSelected = null;
		public static PhotoItem photoSelected = null;

		public static string url =  "http://www.selrano.com";
	}
}
