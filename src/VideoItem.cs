/*
 * One video as parsed from the videos XML: id, thumbnail file name and URI, title, description and
 * youtube_id.
 */
using System;

namespace SylaTor
{
	public class VideoItem
	{
	    public int id { get; set; }
		public string imageName { get; set; }
		public Uri imageUrlThumb { get; set; }
		public string title { get; set; }
		public string description { get; set; }
		public string youtube_id { get; set; }

	    
	}
}
