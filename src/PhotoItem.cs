/*
 * Plain data holder for one photo: an id, a name, a title, and thumbnail and medium image Uris.
 */
using System;
using Android.Widget;

namespace SylaTor
{
	public class PhotoItem
	{
		public int id { get; set; }
		public string ImageName { get; set; }
		public Uri ImageUrlThumb { get; set; }
		public Uri ImageUrlMedium { get; set;}
		public string Title {get;set;}

	}
}
