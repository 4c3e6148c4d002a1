/*
 * Keeps a capped pool of NGUI marker objects under the map indicators panel and attaches one to
 * each qualifying city cell. RegisterRefference records the cell, takes a free indicator and has
 * setParams choose the background, icon, name label and online badge from the city data.
 * UnregisterRefference finds the indicator through its city id and deactivates it. Four static
 * dictionaries link these pieces: indicators by id, cells by city id, indicator ids by city id,
 * and positions by city id, which must be filled before a city is registered. Indicators are never
 * destroyed; IndicatorsOnOff and Clear hide them and leave them for reuse.
 */
using System;
using System.Collections;

using UnityEngine;

using C5;

using Com.synelix.proto;

using SynelixFeudals;
namespace feudals2
{
	public class ReusableMapIndicator
	{
		/// <summary>
		/// Pool cap. Because usages is checked before it is increased, CreateNew succeeds 401 times
		/// (usages 0 through 400) and then returns -1.
		/// </summary>
		private const int max = 400;
		private bool _isActive;
		/// <summary>
		/// Name of the online badge child inside each indicator.
		/// </summary>
		private const string ONLINE = "bg0_online";

		/// <summary>
		/// Local position per city id. setParams reads its city's entry through the indexer, so the
		/// entry must exist before that city is registered.
		/// </summary>
		public static readonly IDictionary<int, Vector3> tempCoords = new HashDictionary<int, Vector3>();
		
        /// <summary>
        /// Every indicator ever created, keyed by Id from 1 upward; entries are never removed.
        /// </summary>
        public static readonly IDictionary<int, ReusableMapIndicator> indicators = new HashDictionary<int, ReusableMapIndicator>();
        /// <summary>
        /// Counts CreateNew calls that passed the cap check.
        /// </summary>
        private static int usages = 0;

		/// <summary>
		/// Maps each city id to its registered cell; registering the same id again keeps the first
		/// cell.
		/// </summary>
		private static readonly IDictionary<int, WorldMapCell> ConnectedObjects = new HashDictionary<int, WorldMapCell>();
        /// <summary>
        /// Maps each city id to the Id of the active indicator showing it; only the IsActive setter
        /// changes it.
        /// </summary>
        private static readonly IDictionary<int, int> ConnectedIndicators = new HashDictionary<int, int>();

        public GameObject control;
		public ConnectToObject script;

        /// <summary>
        /// Enum values double as indexes into bgs, ics and txts, so each array must list its child
        /// names in the same order. NONE (-1) matches no index.
        /// </summary>
        private enum BGS { NONE=-1, BLACK=0, BLUE=1, GREEN=2, RED=3, VIOLET=4, YELLOW=5 };
        private enum ICS { NONE=-1, CAMP=0, CAPITAL=1, CITADEL=2, FIELD=3, PROVINCE=4, QUESTPOINT=5 }
        private enum TXTS { NONE=-1, SELF=0, OTHERS=1 };

        private static string[] bgs = { "bg_black", "bg_blue", "bg_green", "bg_red", "bg_violet", "bg_yellow" };
        private static string[] ics = { "ic_camp", "ic_capital", "ic_citadel", "ic_field", "ic_province", "ic_questpoint" };
        private static string[] txts = { "name_self", "name_others" };

		/// <summary>
		/// City currently shown, or -1 while inactive. The IsActive setter uses it as the
		/// ConnectedIndicators key, so it must be set before activation; it is cleared only after
		/// the entry is removed.
		/// </summary>
		public int _cityId = -1;
		private int _relation = -1;
		private int _state = -1;
		private int _userId = -1;
		private int _objectType = -1;
		private int _clanId = -1;
		private int _buildingType = -1;
		private bool _online = false;

        /// <summary>
        /// Records which child variants are currently enabled on the GameObject. These survive
        /// deactivation, so a reused indicator only toggles what differs.
        /// </summary>
        private ReusableMapIndicator.BGS _ctrl_background = ReusableMapIndicator.BGS.NONE;
        private ReusableMapIndicator.ICS _ctrl_icon = ReusableMapIndicator.ICS.NONE;
        private ReusableMapIndicator.TXTS _ctrl_text = ReusableMapIndicator.TXTS.NONE;
        private bool _ctrl_online = false;
        /// <summary>
        /// Last label text per TXTS slot, so a label is rewritten only when its own text changes.
        /// </summary>
        private string[] _ctrl_text_text = {string.Empty, string.Empty};

        /// <summary>
        /// Pool key, also used as the suffix of the GameObject name.
        /// </summary>
        public readonly int Id;

        /// <summary>
        /// Hides and releases every indicator, then forgets registered cells and positions; the
        /// pool and usage count stay. After this the cached switch is -1, so registrations attach
        /// nothing until IndicatorsOnOff(true) is called.
        /// </summary>
        public static void Clear()
        {
            IndicatorsOnOff(false);
            ConnectedObjects.Clear();
            tempCoords.Clear();
        }

		/// <summary>
		/// Ignores cells that lack a city, a positive city id, a state or a map image id. The cell
		/// is recorded even while indicators are off, but an indicator is taken only when the panel
		/// is enabled and the city has none yet. Missing optional fields become -1, and online is
		/// true only when UserOnline is above 0. When the pool is exhausted, a warning is logged
		/// and the city stays without a marker.
		/// </summary>
		public static void RegisterRefference(WorldMapCell c)
		{
			if (!c.hasCity())
			{
				return;
			}

			if (!c.City.hasCityId())
			{
				return;
			}

			if (c.City.CityId < 1)
			{
				return;
			}

			if (!c.City.hasCityState())
			{
				return;
			}

			if (!c.City.hasMapImageId())
			{
				return;
			}

			int type = (!c.City.hasCityUserId() || (c.City.hasCityUserId() && c.City.CityUserId != GameState.currentUser.id)) ? 1 : 0;
			int cityId = c.City.CityId;


            if (!ReusableMapIndicator.ConnectedObjects.Contains(cityId))
            {
                ReusableMapIndicator.ConnectedObjects.Add(cityId, c);
            }

            if (IndicatorsEnabled())
            {
                if (!ReusableMapIndicator.ConnectedIndicators.Contains(cityId))
                {
                    ReusableMapIndicator ic = ReusableMapIndicator.getFree(type);
                    if (ic != null)
                    {
                        // Relation comes from MapProtocol.Relations when the owner is listed
                        // there; otherwise it is -1, which leaves the default blue background.
                        ic.setParams(c.City.hasCityUserId() && MapProtocol.Relations.ContainsKey(c.City.CityUserId) ? MapProtocol.Relations[c.City.CityUserId] : -1,
                            c.City.hasCityState() ? c.City.CityState : -1,
                            cityId,
                            c.City.hasCityUserId() ? c.City.CityUserId : -1,
                            c.City.hasMapObjectType() ? c.City.MapObjectType : -1,
                            c.City.hasUserClanId() ? c.City.UserClanId : -1,
                            c.City.hasCityBuildingType() ? c.City.CityBuildingType : -1,
                            c.City.hasUserOnline() ? (c.City.UserOnline > 0 ? true : false) : false);
                    }
                    else
                    {
                        Log.w(string.Format("ReusableMapIndicator.RegisterRefference. Not anough free indicators to add cityId: {0}", cityId));
                    }
                }
            }
		}

		/// <summary>
		/// Applies the same guards as RegisterRefference, so a cell rejected there is also ignored
		/// here.
		/// </summary>
		public static void UnregisterRefference(WorldMapCell cityCell)
		{
			if (!cityCell.hasCity())
			{
				return;
			}
			
			if (!cityCell.City.hasCityId())
			{
				return;
			}

			if (cityCell.City.CityId < 1)
			{
				return;
			}
			
			if (!cityCell.City.hasCityState())
			{
				return;
			}

			if (!cityCell.City.hasMapImageId())
			{
				return;
			}

			int type = (!cityCell.City.hasCityUserId() || (cityCell.City.hasCityUserId() && cityCell.City.CityUserId != GameState.currentUser.id)) ? 1 : 0;
			int cityId = cityCell.City.CityId;


            if (ReusableMapIndicator.ConnectedObjects.Contains(cityId))
            {
                ReusableMapIndicator.ConnectedObjects.Remove(cityId);
            }

            // Ids start at 1, so -1 means no indicator is mapped to this city.
            int ind = ReusableMapIndicator.ConnectedIndicators.Contains(cityId) ? ReusableMapIndicator.ConnectedIndicators[cityId] : -1;
            if (ind > 0)
            {
                bool found = false;
                // Deactivating changes only ConnectedIndicators, not indicators, so this
                // enumeration stays valid; break stops after the match.
                foreach (int j in ReusableMapIndicator.indicators.Keys)
                {
                    ReusableMapIndicator item = ReusableMapIndicator.indicators[j];
                    if (item.IsActive && item.Id == ind)
                    {
                        item.IsActive = false;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    Log.w(string.Format("ReusableMapIndicator.UnregisterRefference. Indicator Id:{1} for cityId: {0} is already not active but still in collection ConnectedIndicators!!!", cityId, ind));
                }
            }
            else
            {
                // While indicators are disabled, every mapping has already been dropped, so a
                // missing entry is expected and is not logged.
                if (IndicatorsEnabled())
                {
                    Log.w(string.Format("ReusableMapIndicator.UnregisterRefference. cityId: {0} not Registered!", cityId));
                }
            }
		}

        /// <summary>
        /// The key is Count + 1 because entries are never removed, which gives consecutive ids 1,
        /// 2, 3 and so on. The constructor also adds the GameObject to the scene.
        /// </summary>
        private static int CreateNew()
        {
            if (usages > max)
            {
                return -1;
            }

            ReusableMapIndicator.usages++;

            int key = ReusableMapIndicator.indicators.Count + 1;
            ReusableMapIndicator.indicators.Add(key, new ReusableMapIndicator(key));
            return key;
        }

        /// <summary>
        /// Returns whichever inactive indicator the enumeration reaches first; otherwise it creates
        /// a new one, or returns null once CreateNew hits the cap.
        /// </summary>
        private static ReusableMapIndicator getFree(int type)
        {
            foreach (int i in ReusableMapIndicator.indicators.Keys)
            {
                ReusableMapIndicator item = ReusableMapIndicator.indicators[i];
                if (!item.IsActive)
                {
		          return item;
                }
            }

            int newId = ReusableMapIndicator.CreateNew();
            return newId < 1 ? null : ReusableMapIndicator.indicators[newId];
        }

        /// <summary>
        /// The setter acts only on an actual change. Turning on maps _cityId to Id and shows the
        /// GameObject. Turning off removes the mapping, hides the GameObject and resets the data
        /// fields to -1, so the next setParams compares against empty values. _online and the
        /// _ctrl_ fields are kept.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this._isActive;
            }
            set
            {
                bool a = this._isActive;
				bool b = value;
                this._isActive = b;
                if (a != b)
                {
                    if (b)
                    {
                        // This is an Add, not an update, so the city must not already be mapped;
                        // RegisterRefference checks Contains before taking an indicator.
                        ReusableMapIndicator.ConnectedIndicators.Add(this._cityId, this.Id);

                        if (!this.control.gameObject.activeInHierarchy)
                        {
                            this.control.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        ReusableMapIndicator.ConnectedIndicators.Remove(this._cityId);
                        if (this.control.gameObject.activeInHierarchy)
                        {
                            this.control.gameObject.SetActive(false);
                        }
				        this._cityId = -1;
						this._relation = -1;
						this._state = -1;
						this._userId = -1;
						this._objectType = -1;
						this._clanId = -1;
						this._buildingType = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Clones the panel's MapIndicator template child into the panel and names the clone MI
        /// plus the id, for example MI7.
        /// </summary>
        private ReusableMapIndicator(int newIndicatorNumber)
        {
            this.Id = newIndicatorNumber;
            GameObject GO = ReusableMapIndicator.getMapIndicatorsPanel();
            this.control = NGUITools.AddChild(GO, ControlCollection.getControlChildByName(GO, "MapIndicator"));
			this.control.name = "MI" + newIndicatorNumber;
        }

        /// <summary>
        /// Looks the panel up once and caches it. Unity's null comparison treats a destroyed object
        /// as null, so a rebuilt scene triggers a fresh lookup.
        /// </summary>
        public static GameObject getMapIndicatorsPanel()
        {
            if (null != _MapIndicatorsPanel)
            {
                return ReusableMapIndicator._MapIndicatorsPanel;
            }

            _MapIndicatorsPanel = ControlCollection.getControlChildByName(API.instance.ParentTextureScene.gameObject, "MapIndicatorsPanel");

            return ReusableMapIndicator._MapIndicatorsPanel;
        }

        private static GameObject _MapIndicatorsPanel;

        /// <summary>
        /// Stores the city data, works out which background, icon and label variants apply,
        /// positions the marker, toggles only the children that changed and finally activates the
        /// indicator.
        /// </summary>
        private void setParams(int relation, int state, int cityId, int userId, int objectType, int clanId, int buildingType, bool online)
        {
			bool relationChanged = !(this._relation == relation);
			bool stateChanged = !(this._state == state);
			bool cityIdChanged = !(this._cityId == cityId);
			bool userIdChanged = !(this._userId == userId);
			bool objectTypeChanged = !(this._objectType == objectType);
			bool clanIdChanged = !(this._clanId == clanId);
			bool buildingTypeChanged = !(this._buildingType == buildingType);
			bool onlineChanged = !(this._online == online);
			
			this._relation = relation;
			this._state = state;
			this._cityId = cityId;
			this._userId = userId;
			this._objectType = objectType;
			this._clanId = clanId;
			this._buildingType = buildingType;
			this._online = online;

            bool ctrl_online = false;
            ReusableMapIndicator.BGS ctrl_background = ReusableMapIndicator.BGS.NONE;
            ReusableMapIndicator.ICS ctrl_icon = ReusableMapIndicator.ICS.NONE;
            string ctrl_text = string.Empty;
            ReusableMapIndicator.TXTS ctrl_text_type = ReusableMapIndicator.TXTS.NONE;

            ctrl_online = online;
			// A field (state 5) gets the field icon. It gets yellow with SELF text when it belongs
			// to the current user; otherwise it uses the relation colour (0 blue, 1 green, 2 red)
			// with OTHERS text.
			if (state == 5) //field
			{
                ctrl_icon = ReusableMapIndicator.ICS.FIELD;
                ctrl_background = BGS.BLUE;
				if (userId != GameState.currentUser.id) //relation: my, friend, enemy, other
				{
                    ctrl_text_type = TXTS.OTHERS;
					switch (relation)
					{
						case 0: //my
                            ctrl_background = ReusableMapIndicator.BGS.BLUE; 
							break;
						case 1: // 1-friend 2-enemy
                            ctrl_background = ReusableMapIndicator.BGS.GREEN;
							break;
						case 2:
                            ctrl_background = ReusableMapIndicator.BGS.RED;
							break;
						default:
							break;
					}
				}
				else
				{
                    ctrl_text_type = TXTS.SELF;
                    ctrl_background = ReusableMapIndicator.BGS.YELLOW;
				}
			}
			else
			{
                // Other states start from the relation colour. Each later check overrides the
                // earlier ones: black for states 2 and 3, then green for another member of the
                // user's clan, then yellow with SELF text when the city is in the user's own city
                // list.
                ctrl_text_type = TXTS.OTHERS;
                ctrl_background = BGS.BLUE;
				switch (relation)
				{
					case 0: // 0-my 1-friend 2-enemy 
                        ctrl_background = ReusableMapIndicator.BGS.BLUE;
						break;
					case 1:
                        ctrl_background = ReusableMapIndicator.BGS.GREEN;
						break;
					case 2:
                        ctrl_background = ReusableMapIndicator.BGS.RED;
						break;
					default:
						break;
				}

				// For example, state 3 with relation 2 and no clan match goes red, then black; the
				// same city owned by a clan mate ends up green.
				if (state > 1 && state < 4)
				{
                    ctrl_background = ReusableMapIndicator.BGS.BLACK;
				}

				if (userId != GameState.currentUser.id && clanId == GameState.currentUser.clanId && GameState.currentUser.clanId > 0) //own clan
				{
                    ctrl_background = ReusableMapIndicator.BGS.GREEN;
				}

				if (GameState.currentUser.cityList.ContainsKey(cityId)) // own city
				{
                    ctrl_text_type = TXTS.SELF;
                    ctrl_background = ReusableMapIndicator.BGS.YELLOW;
				}
			}

            // The object type is checked before the building type, so a camp in field state shows
            // the camp icon rather than the field icon. Building type 19 gives the capital icon
            // and 5 the province icon.
            if (objectType == 4) //camp
			{
                ctrl_icon = ReusableMapIndicator.ICS.CAMP;
			}
			else if (buildingType == 19) // capital
			{
                ctrl_icon = ReusableMapIndicator.ICS.CAPITAL;	
			}
			else if (buildingType == 5)
			{
                ctrl_icon = ReusableMapIndicator.ICS.PROVINCE;
			}

            // The city name must already be present in MapProtocol.CityNames for this id.
            ctrl_text = MapProtocol.CityNames[cityId];

            // Reads this city's stored position; z is forced to -1 on every placement.
            Vector3 coords = ReusableMapIndicator.tempCoords[this._cityId];
            coords.z = -1;
            this.control.transform.localPosition = coords;

            // Each visual part is toggled only when it differs from what is already showing, which
            // avoids child lookups for unchanged parts.
            if (ctrl_online != this._ctrl_online) 
            {
                GameObject gobj = ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.ONLINE);
                gobj.SetActive(ctrl_online);
                this._ctrl_online = ctrl_online;
            }

            if (ctrl_background != this._ctrl_background)
            {
                // One pass turns off the old index and turns on the new one. With NONE on either
                // side only one child changes; going from NONE to RED enables just bg_red.
                for (int i = 0; i < ReusableMapIndicator.bgs.Length; i++)
                {
                    if (i == (int)this._ctrl_background)
                    {
                        ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.bgs[i]).SetActive(false);
                    }

                    if (i == (int)ctrl_background)
                    { 
                        ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.bgs[i]).SetActive(true);
                    }
                }

                this._ctrl_background = ctrl_background;
            }

            if (ctrl_icon != this._ctrl_icon)
            {
                for (int i = 0; i < ReusableMapIndicator.ics.Length; i++)
                {
                    if (i == (int)this._ctrl_icon)
                    {
                        ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.ics[i]).SetActive(false);
                    }

                    if (i == (int)ctrl_icon) 
                    {
                        ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.ics[i]).SetActive(true);
                    }
                }

                this._ctrl_icon = ctrl_icon;
            }

            if (ctrl_text_type != this._ctrl_text)
            {
                for (int i = 0; i < ReusableMapIndicator.txts.Length; i++)
                {
                    if (i == (int)this._ctrl_text)
                    {
                        ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.txts[i]).SetActive(false);
                    }

                    if (i == (int)ctrl_text_type) 
                    {
                        ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.txts[i]).SetActive(true); 
                    }
                }

                this._ctrl_text = ctrl_text_type;
            }

            // Text is cached per slot, so switching slots compares against that label's own last
            // text. The name is transliterated before display.
            if (ctrl_text_type != TXTS.NONE && !ctrl_text.Equals(this._ctrl_text_text[(int)ctrl_text_type]))
            {
                int i = (int)ctrl_text_type;
                GameObject gobj = ControlCollection.getControlChildByName(this.control, ReusableMapIndicator.txts[i]);
                UILabel uilabel = gobj.GetComponent<UILabel>();
                uilabel.text = CommonHelper.translitString(ctrl_text);
                this._ctrl_text_text[i] = ctrl_text;
            }

            // Activation comes last so that ConnectedIndicators receives the newly set _cityId.
            this.IsActive = true;
        }

        /// <summary>
        /// Tri-state cache: 0 means not read yet, 1 means on, -1 means off.
        /// </summary>
        private static int _IndicatorsOnOff = 0;
        /// <summary>
        /// The first call reads the panel's activeInHierarchy; later calls use the cache, so panel
        /// changes made outside IndicatorsOnOff are not seen.
        /// </summary>
        private static bool IndicatorsEnabled()
        {
            if (_IndicatorsOnOff == 0) 
            {
                _IndicatorsOnOff = getMapIndicatorsPanel().gameObject.activeInHierarchy ? 1 : -1;
            }

            return _IndicatorsOnOff > 0;
        }

        /// <summary>
        /// Acts only when the requested state differs from the cached one. Enabling shows the panel
        /// but reattaches no indicators; cities get them again through later RegisterRefference
        /// calls. Disabling deactivates every active indicator, which removes their
        /// ConnectedIndicators entries, and then hides the panel.
        /// </summary>
        public static void IndicatorsOnOff(bool enable)
        {
            bool state;
            if (_IndicatorsOnOff == 0) 
            {
                state = getMapIndicatorsPanel().gameObject.activeInHierarchy;
                _IndicatorsOnOff = state ? 1 : -1;
            }
            else
            {
                state = _IndicatorsOnOff > 0;
            }

            if (state != enable) 
            {
                if (enable) 
                {
                    _IndicatorsOnOff = 1;
                    getMapIndicatorsPanel().gameObject.SetActive(true);
                }
                else 
                {
                    _IndicatorsOnOff = -1;
                    foreach (int i in ReusableMapIndicator.indicators.Keys)
                    {
                        ReusableMapIndicator item = ReusableMapIndicator.indicators[i];
                        if (item.IsActive)
                        {
                            item.IsActive = false;
                        }
                    }
                    getMapIndicatorsPanel().gameObject.SetActive(false);
                }
            }
        }
	}
}
