using System;
using System.Net;

namespace SylaTor
{
	/// <summary>
	/// A WebClient whose requests accept gzip and deflate bodies, which arrive already decompressed.
	/// </summary>
	public class GzipWebClient : WebClient
	{
		protected override WebRequest GetWebRequest (Uri address)
		{
			var request = (HttpWebRequest)base.GetWebRequest (address);
			request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
			return request;
		}
	}
}
