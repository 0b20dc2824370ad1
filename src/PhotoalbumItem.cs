/*
 * One photo album as parsed from the albums XML: id, cover file name, cover image URIs, name and
 * subtitle.
 */
using System;

namespace SylaTor
{
	public class PhotoalbumItem
	{
	    public int id { get; set; }
		public string imageName { get; set; }
		public Uri imageUrlThumb { get; set; }
		public Uri imageUrlMedium { get; set; }
		public string name { get; set; }
		public string subtitle { get; set; }
	}
}
