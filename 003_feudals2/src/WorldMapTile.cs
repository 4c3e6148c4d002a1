/*
 * Represents one cell of the world map grid: its tile and pixel position, the object occupying it
 * as last received, and the images drawn on it. setData and setDataAlt overwrite the occupant
 * fields from two differently shaped inputs; the second resolves names from MapProtocol lookup
 * tables by id, and both stamp updateTime with server time. The draw methods render the landscape
 * object, a gift, and for cities a marker, fire and dome overlays and a movement chip, creating
 * overlays when needed and dropping them when their time runs out. The Marker setter picks a red
 * or green marker and resets updateTime to zero.
 */
using System;

using UnityEngine;

namespace feudals2
{
    public class WorldMapTile : IDrawableObject
    {
        public static float MAGIC_NUMBER = 79f;
        public static int maxNumAllWmTiles = 10000; 	//количество объектов сети. статичное, т.к. определяет как минимум кол-во ячеек и,
                                                        // как максимум, кол-во ячеек хранимых хешем клиента
        public static long timeToLive = 30000;			//если в течение этого промежутка информации о тайле не поступает - запрашиваем её принудительно
        public static long timeBetweenRequests = 10000;	//время в течение которого даже при переполнении списка, мы НЕ запрашиваем данные о тайле, т.к. мы их и так только-что получили

        /// <summary>
        /// Holds the server time of the last setData or setDataAlt call, in
        /// ServerTimer.getCurrentServerTime units; the Marker setter resets it to 0.
        /// </summary>
        public long updateTime;
        public int positionX;
        public int positionY;

        internal Vector3 coords;

        private const string fireName = "cityonfire";
        private const string immortalName = "domeofthebeginner";
        private const string defaultImage = "default";
        private const string endOfMapImage = "endOfMap";

        /// <summary>
        /// Given in milliseconds to match ServerTimer.getCurrentServerTime, which drawCityObject
        /// compares it against.
        /// </summary>
        private const int timeToFire = 65 * 1000;

        /// <summary>
        /// The value -1 marks no object; drawCityObject draws fire and dome overlays only when
        /// objectId, userId and state are all positive.
        /// </summary>
        public int objectId = -1;
        public int objectType = 1;
        public string name;
        public string imageName;
        public int level;
        public int buildingType = -1;
        public int resourceMapId;
        public int state = -1;
        public int religion = -1;

        public int userId = -1;
        public int clanId = -1;
        public int relation = -1;

        /// <summary>
        /// Marked volatile, so a value written by CanBuild or setData is seen by other threads
        /// without locking.
        /// </summary>
        public volatile bool canBuild = true;

        public MapObject mobj;
        private ObjectPosition img;
        private ObjectPosition objectImg;
        public MapObject markerImg;
        public ObjectPosition marker;
        public ObjectPosition fire;
        public ObjectPosition immortal;
        public MapObject chipImg;
        public ObjectPosition chip;

        private long lastAttackTime;

        public string userName;
        public string clanName;
        public int immortalType;
        public int immortalExpire;

        public WorldMapObject assignedLandscapeObject;
        public WorldMapObject assignedGiftObject;

        public IndicatorCollection.MapIndicator mapIndicator;

        ///<summary>Вычислить адрес клетки сети по её координатам</summary>
        public int MapCellAddress 
        {
            get
            {
                // Packs the position as x + 10000*y, so (12, 3) gives 30012; addresses stay
                // distinct while positionX is below 10000. The Marker setter builds its key in the
                // other order.
                return this.positionX + 10000 * this.positionY;
            }
        }

        public WorldMapTile(int x, int y, bool canBuild, string image)
        {
            positionX = x;
            positionY = y;
            // The pixel coordinates are computed once, when the tile is created, and moved left by
            // half a tile width.
            this.coords = IsometricHelper.tileFToPixelF(positionX, positionY);      //теперь считаем тайл координаты сразу при добавлении тайла в wmt
            this.coords.x -= IsometricHelper.halfTileSizes.x;                 //и для этого мы переносим их в центр тайла, как мы и хотели
        }

        ///<summary>Нарисовать объект на заднем плане (нужно для препятствий)</summary>
        public virtual void drawLandscapeObject()
        {
            if (this.assignedLandscapeObject != null)
            {
                this.assignedLandscapeObject.draw();
            } 
        }

        ///<summary>Нарисовать объект подарка</summary>
        public virtual void drawGiftObject()
        {
            if (this.assignedGiftObject != null)
            {
                // z is reset to 3 on every draw, just before the gift is drawn.
                this.assignedGiftObject.img.z = 3; //это изменение координаты z на 3 даст анимацию всплывающему подарку
                this.assignedGiftObject.draw();
            }
        }

        ///<summary>Нарисовать объект на переднем плане (нужно для городов)</summary>
        public virtual void drawCityObject()
        {
            // mobj is cleared on every city draw.
            this.mobj = null;

            if(this.marker != null)
            {
                this.marker.draw();
            }

            if(this.objectId > 0 && this.userId > 0 && this.state > 0)
            {
                // lastAttackTime is in seconds and is scaled to milliseconds here. Example:
                // lastAttackTime 1000 gives 1,000,000 + 65,000, so the fire shows until server
                // time 1,065,000.
                if(ServerTimer.getCurrentServerTime() < this.lastAttackTime * 1000 + timeToFire)
                {
                    if(this.fire == null)
                    {
                        // The fire is created on first need and shown if hidden; once the window
                        // has passed it is hidden and dropped, so a later attack builds a new one.
                        this.fire = new ObjectPosition(IDrawableObjectCollection.getMapObject(fireName), new Vector3(positionX, positionY), 7, true, false, true);
                    }

                    if(this.fire.visible == false)
                    {
                        this.fire.show();
                    }

                    this.fire.draw();
                }
                else
                {
                    if(this.fire != null)
                    {
                        this.fire.hide();
                        this.fire = null;
                    }
                }

                // immortalExpire is compared in seconds; the dome stays while immortalType is
                // non-zero and the expiry still lies ahead.
                if(this.immortalType != 0 && this.immortalExpire > ServerTimer.CurrentServerTimeInSecond)
                {
                    if(this.immortal == null)
                    {
                        this.immortal = new ObjectPosition(IDrawableObjectCollection.getMapObject(immortalName), new Vector3(positionX, positionY), 7, true, false, true);
                    }

                    if(this.immortal.visible == false)
                    {
                        this.immortal.show();
                    }

                    this.immortal.draw();
                }
                else
                {
                    if(this.immortal != null)
                    {
                        this.immortal.hide();
                        this.immortal = null;
                    }
                }
            }

            // The movement chip is drawn whenever one exists, independent of the object checks
            // above.
            if (this.chip != null)
            {
                this.chip.draw();
            }
        }

        public virtual bool CanBuild
        {
            set
            {
                this.canBuild = value;
            }
        }

        public virtual void setData(int objectId, int objectType, int resourceMapId, string image, int state, int religion, int level, int buildingType, string name, int relation, bool canBuild, long lastAttackTime, int userId, string userName, int clanId, string clanName, bool online, int immortalType, int immortalExpire, int cellCoordinate)
        {
            // The old indicator is always removed first, so each call leaves at most one indicator
            // per tile.
            if (this.mapIndicator != null)
            {
                IndicatorCollection.removeMapIndicator(this.mapIndicator);
                this.mapIndicator = null;
            }

            if (name != null)
            {
                // An indicator is added for any named tile, except when state is 4 and objectType
                // is 2 together.
                if (state != 4 || objectType != 2)
                {
                    if (this.mapIndicator == null)
                        this.mapIndicator = IndicatorCollection.addMapIndicator(name, relation, state, objectId, userId, objectType, clanId, buildingType, online);
                }
            }

            // After this check this.objectId always equals objectId; the assignment is skipped
            // only when both already hold the same positive id.
            if (objectId < 1 || this.objectId < 1 || objectId != this.objectId)
            {
                this.objectId = objectId;
            }

            this.objectType = objectType;
            this.state = state;
            this.religion = religion;
            this.resourceMapId = resourceMapId;
            this.level = level;
            this.buildingType = buildingType;
            this.updateTime = ServerTimer.getCurrentServerTime();
            this.canBuild = canBuild;

            // The name is stored transliterated, and objectImg is dropped along with the new image
            // name.
            this.name = CommonHelper.translitString(name);
            this.imageName = image;
            this.objectImg = null;

            this.relation = relation;
            this.lastAttackTime = lastAttackTime;
            this.userId = userId;
            this.userName = userName;
            this.clanId = clanId;
            this.clanName = clanName;
            this.immortalType = immortalType;
            this.immortalExpire = immortalExpire;

            // The chip colour for state 5 works in two steps: the current user's tile first gets
            // yellow, then relation 0, 1 or 2 selects violet, green or red over it. Any other
            // relation keeps whatever chipImg already held.
            if (this.state == 5 && userId != 0)
            {
                if (userId == GameState.currentUser.id)
                {
                    this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_yellow.png");
                }
                switch (relation)
                {
                    case 0:
                        this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_violet.png");
                        break;
                    case 1:
                        this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_green.png");
                        break;
                    case 2:
                        this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_red.png");
                        break;
                }
                // The chip is offset by -0.6 in x and +0.5 in y from the tile position.
                this.chip = new ObjectPosition(this.chipImg, new Vector3(positionX - 0.6f, positionY + 0.5f), 4, true, false, false);
            }
        }

        /// <summary>
        /// Unlike setData, this leaves the map indicator, resourceMapId and canBuild untouched and
        /// takes its names from MapProtocol tables instead of arguments.
        /// </summary>
        public virtual void setDataAlt(int objectId, int objectType, string image, int state, int religion, int level, int buildingType, long lastAttackTime, int userId, int clanId, bool online, int immortalType, int immortalExpire)
        {
            this.objectType = objectType;
            this.objectId = objectId;
            // A missing city name becomes an empty string and a missing clan name null; userName
            // keeps its earlier value when the user id is unknown.
            this.name = (this.objectId > 0 && MapProtocol.CityNames.ContainsKey(this.objectId)) ? CommonHelper.translitString(MapProtocol.CityNames[this.objectId]) : String.Empty;

            this.userId = userId;
            if (this.userId > 0 && MapProtocol.UserNames.ContainsKey(this.userId))
            {
                this.userName = MapProtocol.UserNames[this.userId];
                if (MapProtocol.Relations.ContainsKey(this.userId))
                {
                    // This overwrites only the relation parameter, which picks the chip colour
                    // below; this.relation is not changed.
                    relation = MapProtocol.Relations[this.userId];
                }
            }
            this.clanId = clanId;
            this.clanName = (this.clanId > 0 && MapProtocol.ClanNames.ContainsKey(this.clanId)) ? MapProtocol.ClanNames[this.clanId] : null;

            this.state = state;
            this.religion = religion;
            this.level = level;
            this.buildingType = buildingType;
            this.updateTime = ServerTimer.getCurrentServerTime();
            this.imageName = image;
            this.objectImg = null;
            this.lastAttackTime = lastAttackTime;
            this.immortalType = immortalType;
            this.immortalExpire = immortalExpire;
            // Here the current user always gets yellow, and other users get green for relation 1,
            // red for 2 and violet otherwise.
            if (this.state == 5 && userId > 0)
            {
                if (userId == GameState.currentUser.id)
                {
                    this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_yellow.png");
                }
                else
                {
                    switch (relation)
                    {
                        case 1:
                            this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_green.png");
                            break;
                        case 2:
                            this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_red.png");
                            break;
                        default:
                            this.chipImg = IDrawableObjectCollection.getMapObjectFromImage("indicator_player_movement_on_the_map_violet.png");
                            break;
                    }
                }
                this.chip = new ObjectPosition(this.chipImg, new Vector3(positionX - 0.6f, positionY + 0.5f), 4, true, false, false);
            }
        }

        public virtual bool Marker
        {
            set
            {
                // Red is the default marker. Green is chosen for a building with positive type and
                // level when the player explored it, owns it, or has a type 21 battle report
                // against it from at most 7 days ago.
                if (value == true)
                {
                    this.markerImg = IDrawableObjectCollection.getMapObjectFromImage("marker-red.png");

                    if (this.buildingType > 0 && this.level > 0)
                    {
                        // The key is x*10000 + y, computed in int and then widened, so (12, 3)
                        // gives 120003; it is compared with exploreCoords and with the defender
                        // coordinates in reports.
                        long coords = Convert.ToInt64(this.positionX * 10000 + this.positionY);
                        bool alert = false;
                        foreach (Report item in GameState.currentUser.reports.Values)
                        {
                            if (item.type == 21)
                            {
                                // Counts whole days since the report by dividing the millisecond
                                // difference down and truncating. Example: 7 days and 23 hours
                                // gives 7, which still counts; 8 days gives 8, which does not.
                                int day = (int)((ServerTimer.getCurrentServerTime() - (item.time * 1000)) / 1000 / 60 / 60 / 24);
                                if (((ReportBattle)item.detail).defencerCityCoords == coords && day <= 7)
                                {
                                    alert = true;
                                }
                            }
                        }
                        if (GameState.currentUser.exploreCoords.Contains(coords) || alert || this.userId == GameState.currentUser.id)
                        {
                            this.markerImg = IDrawableObjectCollection.getMapObjectFromImage("marker-green.png");
                        }
                    }
                    else
                    {
                        // Without a building, the marker is green only for the current user's own
                        // tile in state 5.
                        if (this.state == 5 && userId == GameState.currentUser.id)
                        {
                            this.markerImg = IDrawableObjectCollection.getMapObjectFromImage("marker-green.png");
                        }
                    }

                    this.marker = new ObjectPosition(this.markerImg, new Vector3(positionX + 0.15f, positionY + 0.7f), 4, true, false, false);
                }
                else
                {
                    this.marker = null;
                }
                // A zero updateTime, set in both branches, makes the tile look as if it was never
                // updated.
                this.updateTime = 0;
            }
        }

        /// <summary>
        /// Clears only the tile's side of the link; the object's assignedTile still points to this
        /// tile.
        /// </summary>
        public virtual void delAssignedLandscapeObjectAndBlockTile()
        {
            this.assignedLandscapeObject = null;
        }
    }
}
