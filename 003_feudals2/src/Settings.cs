/*
 * Holds a user's on/off preferences for messages, music, quests, sound, building levels,
 * buildings, battles, the grid and map indicators, and keeps them in step with the server. Values
 * start as true and can be loaded from a "settings" object in a JSON payload, then changed through
 * the properties or by key through setValue. Every property setter stores its value, applies any
 * immediate effect (audio volume, indicator visibility, a control refresh) and then calls
 * saveSettings, which posts all nine flags for the current user.
 */
namespace feudals2
{
    public class Settings
    {
        /// <summary>
        /// These strings are the JSON keys used for both loading and saving and also the item names
        /// setValue accepts, so changing one changes the stored format.
        /// </summary>
        public const string USER_NAME = "username";
        public const string MESSAGES = "messages";
        public const string MUSIC = "music";
        public const string QUESTS = "quests";
        public const string SOUND = "sound";
        public const string LEVELS = "levels";
        public const string BUILDING = "building";
        public const string BATTLES = "battles";
        public const string MAP_INDICATORS = "map_indicators";

        public const string GRID = "grid";
		
		/// <summary>
		/// The backing fields are written directly only by init; everywhere else goes through the
		/// properties, so side effects and saves follow each change.
		/// </summary>
		private bool messages;

        private bool music;
		
		private bool quests;
		
		private bool sound;
		
		private bool levels;
		
		private bool building;
		
		private bool battles;
		
		private bool mapIndicators;

        private bool grid;

        private bool canSave;

        public Settings()
        {
            init();
        }

        /// <summary>
        /// Because values are assigned through the properties, loading runs each setter's side
        /// effect and calls saveSettings once per flag, nine posts in all when a user with a
        /// positive global id is set.
        /// </summary>
        public Settings(JSONObject jso)
		{
            init();
			// Without a "settings" entry every flag is set to true through the setters, so volumes
			// and indicators are applied; the parameterless constructor only runs init and applies
			// nothing.
			if (!jso.isNull("settings"))
            {
                var settings = jso.getJSONObject("settings");
                Messages = settings.getBoolean(MESSAGES);
				Music = settings.getBoolean(MUSIC);
                Quests = settings.getBoolean(QUESTS);
                Sound = settings.getBoolean(SOUND);
                Levels = settings.getBoolean(LEVELS);
                Building = settings.getBoolean(BUILDING);
                Battles = settings.getBoolean(BATTLES);
                Grid = settings.getBoolean(GRID);
				MapIndicators = settings.getBoolean(MAP_INDICATORS);
            }
            else
            {
				Messages = true;
				Music = true;
                Quests = true;
                Sound = true;
                Levels = true;
                Building = true;
                Battles = true;
                Grid = true;
				MapIndicators = true;
            }
        }
		
		public bool Messages
        {
            get {
                return messages;
            }
            set
            {
				messages = value;
				saveSettings();
            }
        }
		
		public bool Music
        {
            get {
                return music;
            }
            set
            {
				music = value;
				// Background volume is all or nothing: true gives 1, false gives 0.
				API.instance.Soungs.VolumeBackground = (value ? 1 : 0);
                saveSettings();
            }
        }
				
		public bool Quests
        {
            get {
                return quests;
            }
            set
            {
				quests = value;
				// Refreshes the control registered as "ViewportLeftTop" so it can reflect the
				// changed quest flag.
				ControlCollection.getInstance().getNamedControl("ViewportLeftTop").update();
                saveSettings();
            }
        }
		
		public bool Sound
        {
            get {
                return sound;
            }
            set
            {
				sound = value;
				API.instance.Soungs.VolumeSounds = (value ? 1 : 0);
                saveSettings();
            }
        }
		
		public bool Levels
        {
            get {
                return levels;
            }
            set
            {
				levels = value;
				// Building indicators follow this flag right away: shown and updated when true,
				// hidden when false.
				if (value)
				{
					IndicatorCollection.showAndUpdateAllBuildingIndicators();
				}
				else
				{
					IndicatorCollection.hideAllBuildingIndicators();
				}
				
                saveSettings();
            }
        }
		
		public bool Building
        {
            get {
                return building;
            }
            set
            {
				building = value;
                saveSettings();
            }
        }

        public bool Grid
        {
            get
            {
                return grid;
            }
            set
            {
                grid = value;
                saveSettings();
            }
        }

	public bool MapIndicators
        {
            get {
                return mapIndicators;
            }
            set
            {
				mapIndicators = value;
				ReusableMapIndicator.IndicatorsOnOff (mapIndicators);
                saveSettings();
            }
        }
		
		public bool Battles
        {
            get {
                return battles;
            }
            set
            {
				battles = value;
                saveSettings();
            }
        }

        /// <summary>
        /// Sets every flag to true without touching audio, indicators or the server.
        /// </summary>
        private void init()
        {
			messages = true;
			music = true;
            quests = true;
            sound = true;
            levels = true;
            building = true;
            battles = true;
	    	mapIndicators = true;
            grid = true;
        }

        private void saveSettings()
        {
            // Nothing is sent when there is no current user or its globalId is zero or negative,
            // so changes made then stay in memory only.
            if (GameState.currentUser != null && GameState.currentUser.globalId > 0)
            { 
                // A fresh object carrying all nine flags is built each time, so the server always
                // receives the full set rather than just the changed flag.
                JSONObject settings = new JSONObject();
                settings.put(MESSAGES, Messages);
                settings.put(MUSIC, Music);
                settings.put(QUESTS, Quests);
                settings.put(SOUND, Sound);
                settings.put(LEVELS, Levels);
                settings.put(BUILDING, Building);
                settings.put(BATTLES, Battles);
                settings.put(GRID, Grid);
                settings.put(MAP_INDICATORS, MapIndicators);
                PostHelper.setUserSettings(GameState.currentUser.globalId, settings);
            }
        }

        /// <summary>
        /// Routes a key to its property, so the usual side effect and save follow; for example
        /// setValue("sound", false) sets sound volume to 0 and posts. Unknown keys return with no
        /// change and no save.
        /// </summary>
        public void setValue(string item, bool value)
        {
            switch (item)
            {
                case Settings.MESSAGES:
                    {
                        this.Messages = value;
                        break;
                    }
                case Settings.MUSIC:
                    {
                        this.Music = value;
                        break;
                    }
                case Settings.QUESTS:
                    {
                        this.Quests = value;
                        break;
                    }
                case Settings.SOUND:
                    {
                        this.Sound = value;
                        break;
                    }
                case Settings.LEVELS:
                    {
                        this.Levels = value;
                        break;
                    }
                case Settings.BUILDING:
                    {
                        this.Building = value;
                        break;
                    }
                case Settings.BATTLES:
                    {
                        this.Battles = value;
                        break;
                    }
                case Settings.MAP_INDICATORS:
                    {
                        this.MapIndicators = value;
                        break;
                    }
                case Settings.GRID:
                    {
                        this.Grid = value;
                        break;
                    }
                default:
                    return;
            }
        }
    }
}
