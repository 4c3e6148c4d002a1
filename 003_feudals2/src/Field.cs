/*
 * Holds the data for one map field: its identity and display strings, army, create and destroy
 * times, ownership and permission flags, and a map of int keys to int amounts. It also holds a
 * nested Progress whose values are read from JSON.
 */
using System;
using System.Collections.Generic;
namespace feudals2
{
	public class Field
	{
		public class Progress
		{
			public long startTime;
			public long finishTime;
			public long capacityUnits;
			
			/// <summary>
			/// A null object or any absent key leaves that value at 0, so a missing time looks the
			/// same as a zero time.
			/// </summary>
			public Progress(JSONObject jso)
			{
				if(jso != null)
				{
					if(jso.has("start_time"))
						startTime = jso.getLong("start_time");
					if(jso.has("finish_time"))
						finishTime = jso.getLong("finish_time");
					if(jso.has("capacity"))
						capacityUnits = jso.getLong("capacity");
				}
			}
		}
		
		public int cityId;
		public int id;
	    public string image;
		public string avatarImage;
		public string imageOnMap;
		public string description;
		public string title;
		public int coordinate;
		public int crystal;
		public int speed;
		
		public Army army;
		public long timeDestroy;
		public long timeCreate;
		
		public Field.Progress progress;
		
		public bool captured;
		public bool isMine;
		public bool exists;
		
		public bool can_send_reinforce;
		public bool can_attack;
		public bool need_reconnoitre;
		/// <summary>
		/// Starts empty rather than null, so code can add entries without checking first.
		/// </summary>
		public Dictionary<int, int> res = new Dictionary<int, int>();
		
		/// <summary>
		/// Stays -1, with an empty name, until code assigns an owner.
		/// </summary>
		public int ownerUserId = -1;
		public string ownerUserName = string.Empty;
	}
	
}
