/*
 * Keeps a pair of flags per push channel. Each new instance registers itself in the static all map
 * under its name.
 */
using System.Collections.Generic;

using com.synelix.services;

namespace com.synelix.services
{
	public class PushesHelper
	{
		public enum NameEnum
		{
			GSM,
		}

		private readonly NameEnum Name;

		public static Dictionary<NameEnum, PushesHelper> all = new Dictionary<NameEnum, PushesHelper>();

		public bool Has { get; set; }
		public bool DoPost { get; set; }

		public PushesHelper (NameEnum _Name)
		{
			Name = _Name;
			// Dictionary.Add throws ArgumentException for a name that is already registered, so
			// each name can be constructed only once.
			all.Add(_Name, this);
		}
	}
}
