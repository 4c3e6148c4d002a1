/*
 * Keeps a pair of flags per webview kind, NATIVE or PLATFORM. Each new instance registers itself
 * in the static all map.
 */
using System.Collections.Generic;
using Com.synelix.proto;
using com.synelix.services;

namespace com.synelix.services
{
	public class WebviewHelper
	{
		public enum NameEnum
		{
			NATIVE,
			PLATFORM,
		}

		private readonly NameEnum Name;

		public static Dictionary<NameEnum, WebviewHelper> all = new Dictionary<NameEnum, WebviewHelper>();

		public bool Has { get; set; }
		public bool DoShow { get; set; }

		public WebviewHelper (NameEnum _Name)
		{
			Name = _Name;
			// A repeated name makes Dictionary.Add throw, so each kind can be constructed only
			// once.
			all.Add(_Name, this);
		}

        public static void show(string url)
		{
		}
	}
}
