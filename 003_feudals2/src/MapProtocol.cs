/*
 * Fetches world-map sectors from a map server and turns them into scene objects. GetTileData sends
 * a request. The first request asks for the map protocol, image names and user relations. Later
 * requests send the viewport's centre tile and the cached version of every sector type for the 3x3
 * block of sectors around it. OnGetTileData either stores the protocol and sizes the world map
 * grid, or hands the answer to a drawing coroutine. StepParseProtocolData then caches each
 * received sector in Data, applies it through ParseSectorData, and moves per-sector references in
 * LightMapTileObject and LightMapPixelObject. LightMapPixelObject.StepDraw shows an object while
 * at least one sector refers to it and removes it once none does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace feudals2
{

/// <summary>
/// All map state lives in static members, so every caller shares one sector cache, one set of name
/// tables and one in-flight request flag.
/// </summary>
public class MapProtocol
{
	/// <summary>
	/// Protocol from the first answer, with its image names and relations stripped out. It stays
	/// null until that answer arrives, and the size properties and tileToSector test it to tell
	/// whether the map layout is known yet.
	/// </summary>
	public static Com.synelix.proto.WorldMapAnswer info;
    /// <summary>
    /// Filled only from the first answer and keyed by image id. ParseSectorData and
    /// LightMapPixelObject.StepDraw read it with the indexer, so every positive image id they meet
    /// must already be present here.
    /// </summary>
    public static readonly IDictionary<int, string> ImageNames = new Dictionary<int, string>();
    public static readonly IDictionary<int, int> Relations = new Dictionary<int, int>();
	/// <summary>
	/// Keyed by id and overwritten entry by entry as name sectors arrive. Enter and Clear leave
	/// these tables, ImageNames, Relations and info untouched.
	/// </summary>
	public static readonly IDictionary<int, string> CityNames = new Dictionary<int, string>();
	public static readonly IDictionary<int, string> UserNames = new Dictionary<int, string>();
	public static readonly IDictionary<int, string> ClanNames = new Dictionary<int, string>();

    /// <summary>
    /// Sector cache. The outer key is the sector type (0 to 5), the inner key is the sector
    /// address, and the value is the last sector received. getTilesNear and parse index Data[type]
    /// directly, so the six outer buckets must exist before any request.
    /// </summary>
    public static readonly IDictionary<int, IDictionary<int, Com.synelix.proto.WorldMapSector>> Data = new Dictionary<int, IDictionary<int, Com.synelix.proto.WorldMapSector>>();

    /// <summary>
    /// Set while a request is in flight, so a second GetTileData call returns at once. It is
    /// cleared after a failed or unparsable response and after the first answer.
    /// </summary>
    public static bool flagGetTileDataActive = false;
	
	/// <summary>
	/// Sector addresses requested by the previous and by the latest GetTileData call. parse
	/// compares the two lists to find sectors that left the view, then copies current into
	/// previous.
	/// </summary>
	static IList<int> previousSectors = new List<int>();
    static IList<int> currentSectors = new List<int>();

    #region Common constants and cache
    /// <summary>
    /// Creates the six empty type buckets so that the first request can index Data.
    /// </summary>
    static MapProtocol()
    {
        for (int i = 0; i <= 5; ++i)
        {
            Data.Add(i, new Dictionary<int, Com.synelix.proto.WorldMapSector>());
        }
    }

    /// <summary>
    /// Each size is -1 until info arrives. SectorTileSizeX/Y are tiles per sector side. In the
    /// address formulas SectorTileWidth acts as the number of sectors in one map row.
    /// </summary>
    public static int SectorTileSizeX    { get { return info != null ? info.Protocol.SectorTileSizeX : -1; } }
    public static int SectorTileSizeY    { get { return info != null ? info.Protocol.SectorTileSizeY : -1; } }
    public static int SectorTileWidth    { get { return info != null ? info.Protocol.SectorTileWidth : -1; } }
    public static int SectorTileHeight   { get { return info != null ? info.Protocol.SectorTileHeight : -1; } }

    /// <summary>
    /// Map size in tiles, used as the exclusive upper bounds in tileToSector.
    /// </summary>
    public static int MapTileWidth       { get { return info != null ? info.Protocol.MapTileWidth : -1; } }
    public static int MapTileHeight      { get { return info != null ? info.Protocol.MapTileHeight : -1; } }
    #endregion
    
    #region Calculators
    /// <summary>
    /// Maps a tile to a row-major sector address, or -1 when info is missing or the tile is off the
    /// map. Example with 10x10-tile sectors and 5 sectors per row: tile (23,17) gives 23/10 +
    /// (17/10)*5 = 2 + 5 = 7. ParseSectorData inverts this formula.
    /// </summary>
    private static int tileToSector(int x, int y)
    {
        return info != null && x >= 0 && y >= 0 && x < MapTileWidth && y < MapTileHeight ? x / SectorTileSizeX + y / SectorTileSizeY * SectorTileWidth : -1;
    }
    #endregion

    #region External
    /// <summary>
    /// Empties the pixel, tile and indicator caches and the sector cache, then recreates the six
    /// buckets. As a result the next request reports version 0 for every sector, then MapTouches is
    /// started.
    /// </summary>
    public static void Enter()
    {
        LightMapPixelObject.Clear();
        LightMapTileObject.Clear();
        ReusableMapIndicator.Clear();
        Data.Clear();
        for (int i = 0; i <= 5; ++i)
        {
            Data.Add(i, new Dictionary<int, Com.synelix.proto.WorldMapSector>());
        }
        MapTouches.Enter();
    }

    /// <summary>
    /// Performs the same reset as Enter but ends with MapTouches.Clear instead of MapTouches.Enter.
    /// </summary>
    public static void Clear()
    {
        LightMapPixelObject.Clear();
        LightMapTileObject.Clear();
        ReusableMapIndicator.Clear();
        Data.Clear();
        for (int i = 0; i <= 5; ++i)
        {
            Data.Add(i, new Dictionary<int, Com.synelix.proto.WorldMapSector>());
        }
        MapTouches.Clear();
	}

	private void Awake()
	{
	}
    #endregion
	
	/// <summary>
	/// Adds one sector to the request and records its address in currentSectors. The sector is
	/// listed once for each type from 5 down to 0, with the cached SectorVersion, or 0 when that
	/// type is not cached. A tile off the map adds nothing, because tileToSector returns -1.
	/// </summary>
	private static void getTilesNear(int x, int y, ref Com.synelix.proto.WorldMapRequest.Builder protoRequest)
	{
		if(Data == null || !Data.ContainsKey(FOG.SECTOR_TYPE_TILE)) return;

		int sectorAddress = tileToSector(x, y);
		if(sectorAddress < 0) return;
		
		currentSectors.Add(sectorAddress);
		
		for (int sectorType = 5; sectorType >= 0; sectorType--) {
			if(Data[sectorType].ContainsKey(sectorAddress))
			{
				protoRequest.addClientSectors(Com.synelix.proto.WorldMapSector.newBuilder()
					.setSectorAddress(sectorAddress)
					.setSectorType(sectorType)
					.setSectorVersion(Data[sectorType][sectorAddress].SectorVersion)
					.build());
			}
			else
			{
				protoRequest.addClientSectors(Com.synelix.proto.WorldMapSector.newBuilder()
					.setSectorAddress(sectorAddress)
					.setSectorType(sectorType)
					.setSectorVersion(0)
					.build());
			}
		}
	}
	
    #region Сетевой протокол
    /// <summary>
    /// Requests data around the tile under the screen centre.
    /// </summary>
    public static void GetTileData()
    {
        GetTileData(IsometricHelper.pixelToTile(new Vector3(ScreenHelper.centerX, ScreenHelper.centerY)));
    }
    
    /// <summary>
    /// tile is only used once info is known; while info is null the call just fetches the protocol.
    /// </summary>
    public static void GetTileData(Point tile)
	{
        // Drops the call while an earlier request is still pending.
        if (flagGetTileDataActive)
        {
            Log.e("GetTileData called 1");
            return;
        }
        Log.e("GetTileData called 2");
        
		flagGetTileDataActive = true;
        // Records in GameState when the map was last requested.
        GameState.lastMapCellsRequest = ServerTimer.getCurrentServerTime();

		Com.synelix.proto.WorldMapRequest.Builder protoRequest = Com.synelix.proto.WorldMapRequest.newBuilder();
		// First request: with no protocol yet, sector addresses cannot be computed, so only the
		// protocol, image names and relations for the current user are asked for.
		if(info == null)
		{
			protoRequest.setGetProtocol(true)
			            .setGetImageNames(true)
						.setGetUserRelations(GameState.user_id);
		}
		else
		{
			Point point = tile;
			
			protoRequest.setVpCenterTile(Com.synelix.proto.WorldMapCellAddress.newBuilder().setX(point.x).setY(point.y).build());
			// currentSectors is rebuilt on every request, and parse later reads it to decide which
			// sectors to restore or drop.
			currentSectors.Clear();
			// The offsets are exactly one sector size, so the nine calls hit the centre sector and
			// its eight neighbours. For example, with 10-tile sectors, tile (23,17) probes x = 13,
			// 23, 33 and y = 7, 17, 27.
			for (var i = -1; i <= 1; ++i)
				for (var j = -1; j <= 1; ++j)
					getTilesNear(point.x + i * SectorTileSizeX, point.y + j * SectorTileSizeY, ref protoRequest);
		}
		
		// Sends the built request as a binary PUT body to the server numbered by GameState.server;
		// the reply arrives in OnGetTileData.
		var request = new BestHTTP.HTTPRequest(new System.Uri(string.Format("http://s{1}.{0}/map_db.php", "map-server.example", GameState.server)), BestHTTP.HTTPMethods.Put, OnGetTileData);
		request.AddHeader("Accept-Encoding:", "gzip");
		request.AddHeader("Content-Type:", "application/octet-stream");
		request.AddBinaryData("DemoProto", protoRequest.build().toByteArray());
		request.Send();
	}
	
	private static void OnGetTileData(BestHTTP.HTTPRequest req, BestHTTP.HTTPResponse resp)
	{
		// A null response means the request failed; that case is logged and the flag is freed in
		// the else branch.
		if(resp != null)
		{
			Com.synelix.proto.WorldMapAnswer protocolProto;
			try
			{
				protocolProto = Com.synelix.proto.WorldMapAnswer.fromByteArray(resp.Data);
			}
			catch (System.Exception e)
			{
				// Freeing the flag on a parse failure lets the next GetTileData call retry.
				Log.w("MapProtocol.OnGetTileData. Response could not be parsed: " + e.Message);
				flagGetTileDataActive = false;
				return;
			}
			// The first answer carries the protocol and the lookup tables instead of sectors.
			if(info == null)
			{
				// Add requires keys that are not yet present; these loops fill the tables only
				// while info is null.
				foreach(Com.synelix.proto.WorldMapIntStringDict imageName in protocolProto.ImageNames)
				{
					ImageNames.Add(imageName.Key, imageName.Value);
				}
				foreach (Com.synelix.proto.WorldMapIntIntDict userRelations in protocolProto.Relations)
				{
					Relations.Add(userRelations.Key, userRelations.Value);
				}
                // info keeps everything except the two lists already copied above.
                info = protocolProto.toBuilder().clearImageNames().clearRelations().build();
				WorldMap.mapTileSize.x = info.Protocol.MapTileWidth;
				WorldMap.mapTileSize.y = info.Protocol.MapTileHeight;
				// Allocates the world tile grid at the full map size from the protocol.
				WorldMap.tiles = RectangularArrays.ReturnRectangularWorldMapTileArray(WorldMap.mapTileSize.x, WorldMap.mapTileSize.y);
			    Log.w(string.Format("MapProtocol.OnGetTileData. Sector size: {0}x{1}. Map sector size: {2}x{3}", SectorTileSizeX, SectorTileSizeY, SectorTileWidth, SectorTileHeight));
			    // The flag is cleared before the viewport moves, so from here on a new GetTileData
			    // call is accepted.
			    flagGetTileDataActive = false;
			    ScreenHelper.setViewportToTilePosition(
			        (int)GameState.currentCity.cellCoordinates.x,
			        (int)GameState.currentCity.cellCoordinates.y);
			}
			else
			{
			    // Later answers are parsed and drawn by a coroutine; this branch leaves the flag
			    // set.
			    API.instance.UpdateYielder.StartCoroutine(new FixedtimeDrawRoutines.ParseDataThanDraw(protocolProto).routine);
			}
		}
		else
		{
			Log.w("MapProtocol.OnGetTileData. No response received: " + (req.Exception != null ? req.Exception.Message + "\n" + req.Exception.StackTrace : "No Exception"));
            flagGetTileDataActive = false;
		}
	}

	/// <summary>
	/// Applies one received sector by its type, and needs info to be set. The sector's top-left
	/// tile comes from inverting tileToSector, and each cell's RelativeAddress counts row-major
	/// inside the sector. With 10x10 sectors and 5 sectors per row, sector 7 starts at (20,10), and
	/// relative address 34 becomes tile (20+4, 10+3) = (24,13).
	/// </summary>
	private static void ParseSectorData(Com.synelix.proto.WorldMapSector Sector)
	{
        int sectorAddress = Sector.SectorAddress;
		int sec_x = sectorAddress % info.Protocol.SectorTileWidth * info.Protocol.SectorTileSizeX;
		int sec_y = sectorAddress / info.Protocol.SectorTileWidth * info.Protocol.SectorTileSizeY;
        
        switch (Sector.SectorType)
        {
            // A tile sector gives one L2 tile reference per cell plus its pixel-positioned L1
            // objects, all recorded under this sector address.
            case FOG.SECTOR_TYPE_TILE:
				foreach (Com.synelix.proto.WorldMapCell mapCell in Sector.Cells)
				{
					int tileAddress = mapCell.RelativeAddress;
					int tile_x = sec_x + tileAddress % info.Protocol.SectorTileSizeX;
					int tile_y = sec_y + tileAddress / info.Protocol.SectorTileSizeX;
                    LightMapTileObject.addRefference(sectorAddress, TileIds.L2TILES, tile_x, tile_y, mapCell.L2tile.Id, mapCell.L2tile.ImageId, mapCell.L2tile.Inverted, null);
				}
	            
                foreach (Com.synelix.proto.WorldMapPixelObject mapTile in Sector.L1tiles)
                {
                    // The object's Y is stored negated.
                    LightMapPixelObject.addRefference(sectorAddress, mapTile.Id, mapTile.X, -mapTile.Y, mapTile.ImageId, mapTile.Inverted);
                }
				break;
			// An object sector registers a drawable reference by object type and state, then
			// always writes the cell's fields into WorldMap.
			case FOG.SECTOR_TYPE_OBJECT:
                foreach (Com.synelix.proto.WorldMapCell mapCell in Sector.Cells)
				{
					int tileAddress = mapCell.RelativeAddress;
					int tile_x = sec_x + tileAddress % info.Protocol.SectorTileSizeX;
					int tile_y = sec_y + tileAddress / info.Protocol.SectorTileSizeX;
                    if (mapCell.City.hasMapObjectType())
                    {
                        // Only the first pixel position seen for each city id is kept.
                        if(mapCell.City.hasCityId() && !ReusableMapIndicator.tempCoords.Contains(mapCell.City.CityId))
                        {
                            ReusableMapIndicator.tempCoords.Add(mapCell.City.CityId, IsometricHelper.tileToPixelF(new Vector3(tile_x, tile_y)));
                        }
                        switch (mapCell.City.MapObjectType)
                        {
                        case FOG.TILE_OBJECT_TYPE_CITY:
                            if (mapCell.City.hasCityState())
                            {
                                switch (mapCell.City.CityState)
                                {
                                    case FOG.CITY_STATE_ACTIVE_CITY:
                                        if (mapCell.City.hasCityBuildingLevel() && mapCell.City.hasCityBuildingType())
                                        {
                                            // The building level is bucketed into 1 to 5, and
                                            // levels below 1 stay in bucket 1. Example: level 12
                                            // falls in 10 to 14 and gives bucket 3, so building
                                            // type 5 uses image id 198+3 = 201 and type 19 uses
                                            // 203+3 = 206.
                                            int buildingLevel = 1;
                                            if (mapCell.City.CityBuildingLevel >= 1 && mapCell.City.CityBuildingLevel < 5) buildingLevel = 1;
                                            else if (mapCell.City.CityBuildingLevel >= 5 && mapCell.City.CityBuildingLevel < 10) buildingLevel = 2;
                                            else if (mapCell.City.CityBuildingLevel >= 10 && mapCell.City.CityBuildingLevel < 15) buildingLevel = 3;
                                            else if (mapCell.City.CityBuildingLevel >= 15 && mapCell.City.CityBuildingLevel < 20) buildingLevel = 4;
                                            else if (mapCell.City.CityBuildingLevel >= 20) buildingLevel = 5;

                                            if (mapCell.City.CityBuildingType == 5)
                                                LightMapTileObject.addRefference(sectorAddress, TileIds.TILES_OBJECTS, tile_x, tile_y, mapCell.City.CityId, 198 + buildingLevel, false, mapCell);
                                            else if (mapCell.City.CityBuildingType == 19)
                                                LightMapTileObject.addRefference(sectorAddress, TileIds.TILES_OBJECTS, tile_x, tile_y, mapCell.City.CityId, 203 + buildingLevel, false, mapCell);
                                            else
                                                LightMapTileObject.addRefference(sectorAddress, TileIds.TILES_OBJECTS, tile_x, tile_y, mapCell.City.CityId, 209, false, mapCell);
                                        }
                                        break;
                                    case FOG.CITY_STATE_OCCUPIED_CITY: break;
                                    case FOG.CITY_STATE_MERCENARY_CITY: break;
                                    case FOG.CITY_STATE_IMMORTAL_CITY:
                                        // Immortal and peasant cities are registered only when a
                                        // positive image id is present.
                                        if(mapCell.City.hasMapImageId() && mapCell.City.MapImageId > 0)
                                        {
                                            LightMapTileObject.addRefference(sectorAddress, TileIds.STYLES_OBJECTS, tile_x, tile_y, mapCell.City.CityId, 210, false, mapCell);
                                        }
                                        break;
                                    case FOG.CITY_STATE_PEASANT_CITY:
                                        if(mapCell.City.hasMapImageId() && mapCell.City.MapImageId > 0)
                                        {
                                            LightMapTileObject.addRefference(sectorAddress, TileIds.TILES_OBJECTS, tile_x, tile_y, mapCell.City.CityId, mapCell.City.MapImageId, false, mapCell);
                                        }
                                        break;
                                    case FOG.CITY_STATE_HERO_CITY: break;
                                    case FOG.CITY_STATE_NPC_CITY:
                                        // The NPC branch does not check hasMapImageId and passes
                                        // no cell to the reference.
                                        if(mapCell.City.MapImageId > 0)
                                        {
                                            LightMapTileObject.addRefference(sectorAddress, TileIds.TILES_OBJECTS, tile_x, tile_y, mapCell.City.CityId, mapCell.City.MapImageId, false, null);
                                        }
                                        break;
                                    default:
                                        // Any other city state is only logged; it still reaches
                                        // setTileDataAlt below.
                                        Log.w(string.Format("WorldMapCell({0},{1}) MapObjectType: {2}, CityState: {3}", tile_x, tile_y, mapCell.City.MapObjectType, mapCell.City.CityState));
                                        break;
                                }
                            }
                            else
                            {
                                Log.w(string.Format("WorldMapCell({0},{1}) MapObjectType: {2}, CityState: {3}", tile_x, tile_y, mapCell.City.MapObjectType, "null"));
                            }
                            break;
                            
                        case FOG.TILE_OBJECT_TYPE_WILD: if(mapCell.City.hasMapImageId() && mapCell.City.MapImageId > 0) {} break;
                            
                        case FOG.TILE_OBJECT_TYPE_CLANHALL:
                            // A clan hall is registered only with a positive image id, state 4 and
                            // a city id.
                            if (mapCell.City.hasMapImageId() && mapCell.City.MapImageId > 0 && 
                                mapCell.City.hasCityState() && mapCell.City.CityState == 4 &&
                                mapCell.City.hasCityId()
                                )
                            {
                                LightMapTileObject.addRefference(sectorAddress, TileIds.STYLES_OBJECTS, tile_x, tile_y, mapCell.City.CityId, mapCell.City.MapImageId, false, mapCell);
                                if(!GameState.clanHallsAddress.ContainsKey(mapCell.City.CityId))
                                {
                                    // The tile is packed as y*10000 + x, so (24,13) becomes
                                    // 130024. This key decodes uniquely only while x stays below
                                    // 10000, and the first address stored for a clan id is kept.
                                    GameState.clanHallsAddress.Add(mapCell.City.CityId, tile_y*10000 + tile_x);
                                }
                            }
                            break;
                        }
                    }
                    
                    // Every cell of an object sector reaches WorldMap, whether or not it got a
                    // drawable reference. Absent fields become -1, 0, false or null, and a
                    // positive image id is turned into its name through ImageNames.
                    WorldMap.setTileDataAlt(
                        tile_x, tile_y, 
                        mapCell.City.hasCityId() ? mapCell.City.CityId : -1,
                        mapCell.City.hasMapObjectType() ? mapCell.City.MapObjectType : -1,
                        mapCell.City.hasMapImageId() ? 
                            (mapCell.City.MapImageId > 0 ? ImageNames[mapCell.City.MapImageId] : null) : 
                            null,
                        mapCell.City.hasCityState() ? mapCell.City.CityState : -1,
                        mapCell.City.hasCityReligion() ? mapCell.City.CityReligion : -1,
                        mapCell.City.hasCityBuildingLevel() ? mapCell.City.CityBuildingLevel : 0,
                        mapCell.City.hasCityBuildingType() ? mapCell.City.CityBuildingType : -1,
                        mapCell.City.hasCityLastAttackTime() ? mapCell.City.CityLastAttackTime : 0,
                        mapCell.City.hasCityUserId() ? mapCell.City.CityUserId : -1,
                        mapCell.City.hasUserClanId() ? mapCell.City.UserClanId : -1,
                        mapCell.City.hasUserOnline() ? mapCell.City.UserOnline > 0 : false,
                        mapCell.City.hasUserImmortalType() ? mapCell.City.UserImmortalType : 0,
                        mapCell.City.hasUserImmortalExpire() ? mapCell.City.UserImmortalExpire : 0
                    );
				}
				break;
            case FOG.SECTOR_TYPE_POSITION:
                foreach (Com.synelix.proto.WorldMapCell mapCell in Sector.Cells)
                {
                    int tileAddress = mapCell.RelativeAddress;
                    int tile_x = sec_x + tileAddress%info.Protocol.SectorTileSizeX;
                    int tile_y = sec_y + tileAddress/info.Protocol.SectorTileSizeX;
                    // A position sector only sets whether each listed tile can be built on.
                    WorldMap.setTileDataPart2(tile_x, tile_y, mapCell.CanBuild > 0);
                }
                break;
			case FOG.SECTOR_TYPE_CITY_NAME:
				foreach (Com.synelix.proto.WorldMapIntStringDict cityName in Sector.CityNames)
				{
					// Remove followed by Add replaces any earlier name for the same id.
					if(CityNames.ContainsKey(cityName.Key)) CityNames.Remove(cityName.Key);
					CityNames.Add(cityName.Key, cityName.Value);
				}
				break;
			case FOG.SECTOR_TYPE_USER_NAME:
				foreach (Com.synelix.proto.WorldMapIntStringDict userName in Sector.UserNames)
				{
					if(UserNames.ContainsKey(userName.Key)) UserNames.Remove(userName.Key);
					UserNames.Add(userName.Key, userName.Value);
				}
				break;
            case FOG.SECTOR_TYPE_CLAN_NAME:
				foreach (Com.synelix.proto.WorldMapIntStringDict clanName in Sector.ClanNames)
				{
					if(ClanNames.ContainsKey(clanName.Key)) ClanNames.Remove(clanName.Key);
					ClanNames.Add(clanName.Key, clanName.Value);
				}
                break;
        }
    }

    #region Насос
    /// <summary>
    /// Coroutine step that applies one map answer. The routine must run to its end for
    /// previousSectors to be updated.
    /// </summary>
    public class StepParseProtocolData : SynelixFeudals.YieldInstruction
    {
        private Com.synelix.proto.WorldMapAnswer p;

		/// <summary>
		/// Assigning routine before p works because an iterator body does not start until its first
		/// MoveNext, and by then p is set.
		/// </summary>
		public StepParseProtocolData(Com.synelix.proto.WorldMapAnswer protocolProto)
		{
			routine = parse();
			p = protocolProto;
		}
        
        private IEnumerator parse()
		{
            // Addresses present in this answer, counted once each whatever their types.
            var reallyAddedSectors = new List<int>();
			// parse sectors' data
			foreach (Com.synelix.proto.WorldMapSector WMS in p.Sectors)
			{
			    // NeedBreak ends the whole routine, so the later phases and the update of
			    // previousSectors are skipped.
			    if(FixedtimeDrawRoutines.NeedBreak()) yield break;

                int sectorAddress = WMS.SectorAddress;
				int sectorType = WMS.SectorType;

				if(!reallyAddedSectors.Contains(sectorAddress))
				{
					reallyAddedSectors.Add(sectorAddress);
				}
				
				// Only types within the FOG range are cached and applied; a new sector replaces
				// the cached one of the same type and address.
				if (sectorType >= FOG.SECTOR_TYPE_TILE && sectorType <= FOG.SECTOR_TYPE_CLAN_NAME) {
					if (Data[sectorType].ContainsKey(sectorAddress))
					{
						Data[sectorType].Remove(sectorAddress);
					}
					Data[sectorType].Add(sectorAddress, WMS);
					
					ParseSectorData(WMS);
				}
				
				// Yields when CanProcess reports no more work may be done now; the loop continues
				// from the next sector when resumed.
				if(!FixedtimeDrawRoutines.CanProcess())
                    yield return true;
			}
			
			// parse previous sectors
			foreach (int sectorAddress in currentSectors)
			{
			    if(FixedtimeDrawRoutines.NeedBreak()) yield break;

                // Sectors that were requested but are absent from the answer keep their cached
                // data. Their address is put back into the reference set of each object they hold,
                // and restoring is idempotent because the sets ignore duplicates.
                if(!reallyAddedSectors.Contains(sectorAddress))
				{
                    if (Data[FOG.SECTOR_TYPE_OBJECT].ContainsKey(sectorAddress))
                    {
						foreach (Com.synelix.proto.WorldMapCell MC in Data[FOG.SECTOR_TYPE_OBJECT][sectorAddress].Cells)
                        {
                            Com.synelix.proto.WorldMapCityObject WMCO = MC.City;
                            if (WMCO.hasMapObjectType())
                            {
                                if (WMCO.MapObjectType == 2)
                                {
									LightMapTileObject.restoreRefference(sectorAddress, TileIds.TILES_OBJECTS, WMCO.CityId, MC);
                                }
                                if (WMCO.MapObjectType == 3)
                                {
                                    // Object type 3 uses the fixed id 100 here and in the matching
                                    // delete below, instead of CityId.
                                    LightMapTileObject.restoreRefference(sectorAddress, TileIds.STYLES_OBJECTS, 100, MC);
                                }
                                if (WMCO.MapObjectType == 4)
                                {
                                    LightMapTileObject.restoreRefference(sectorAddress, TileIds.STYLES_OBJECTS, WMCO.CityId, MC);
                                }
                            }
                        }
                    }
                    if (Data[FOG.SECTOR_TYPE_TILE].ContainsKey(sectorAddress))
					{
						foreach (Com.synelix.proto.WorldMapCell MC in Data[FOG.SECTOR_TYPE_TILE][sectorAddress].Cells)
						{
							Com.synelix.proto.WorldMapTileObject WMTO = MC.L2tile;
							LightMapTileObject.restoreRefference(sectorAddress, TileIds.L2TILES, WMTO.Id, null);
						}
						
						foreach (Com.synelix.proto.WorldMapPixelObject WMPO in Data[FOG.SECTOR_TYPE_TILE][sectorAddress].L1tiles)
						{
                            LightMapPixelObject.restoreRefference(sectorAddress, WMPO.Id);
						}
					}

					if(!FixedtimeDrawRoutines.CanProcess())
	                    yield return true;
				}
			}

			// removing references of sectors that left the view
			foreach (int PreviousSectorAddress in previousSectors)
			{
				// A sector that was in view last time but not now loses its references. Its data
				// stays in Data, so it can be restored when it comes back into view.
				if(!currentSectors.Contains(PreviousSectorAddress))
				{
                    if (Data[FOG.SECTOR_TYPE_TILE].ContainsKey(PreviousSectorAddress))
                    {
                        foreach (Com.synelix.proto.WorldMapPixelObject WMPO in Data[FOG.SECTOR_TYPE_TILE][PreviousSectorAddress].L1tiles)
                        {
                            LightMapPixelObject.delRefference(PreviousSectorAddress, WMPO.Id);
                        }

						foreach (Com.synelix.proto.WorldMapCell MC in Data[FOG.SECTOR_TYPE_TILE][PreviousSectorAddress].Cells)
						{
							Com.synelix.proto.WorldMapTileObject WMTO = MC.L2tile;
							LightMapTileObject.delRefference(PreviousSectorAddress, TileIds.L2TILES, WMTO.Id, null);
						}
		            }
                    
	                if (Data[FOG.SECTOR_TYPE_OBJECT].ContainsKey(PreviousSectorAddress))
                    {
						foreach (Com.synelix.proto.WorldMapCell MC in Data[FOG.SECTOR_TYPE_OBJECT][PreviousSectorAddress].Cells)
                        {
                            Com.synelix.proto.WorldMapCityObject WMCO = MC.City;
                            if (WMCO.hasMapObjectType())
                            {
                                if (WMCO.MapObjectType == 2)
                                {
									LightMapTileObject.delRefference(PreviousSectorAddress, TileIds.TILES_OBJECTS, WMCO.CityId, MC);
                                }
                                if (WMCO.MapObjectType == 3)
                                {
                                    LightMapTileObject.delRefference(PreviousSectorAddress, TileIds.STYLES_OBJECTS, 100, MC);
                                }
                                if (WMCO.MapObjectType == 4)
                                {
                                    LightMapTileObject.delRefference(PreviousSectorAddress, TileIds.STYLES_OBJECTS, WMCO.CityId, MC);
                                }
                            }
                        }
                    }
                }
			}
			
			// Copies the list rather than the reference, because currentSectors is cleared on the
			// next request.
			previousSectors.Clear();
			foreach (int sectorAddress in currentSectors)
			{
				previousSectors.Add(sectorAddress);
			}
            Log.w("MapProtocol.OnGetTileData. Got tile data!");
            yield break;
        }
    }
    #endregion
    #endregion
}



/// <summary>
/// Pixel-positioned map objects keyed by id. One object can be referenced by several sectors and
/// stays drawn while any of them holds a reference.
/// </summary>
public class LightMapPixelObject
{
    /// <summary>
    /// For each id, the set of sector addresses referencing it. Its Count is the number of distinct
    /// referencing sectors, so adding the same sector twice still counts once.
    /// </summary>
    private static readonly C5.IDictionary<int, C5.HashSet<int>> PixelObjectsRefCounts = new C5.HashDictionary<int, C5.HashSet<int>>();
    /// <summary>
    /// Objects are created on the first reference, and delRefference never removes them, so
    /// StepDraw still sees objects that have no references left.
    /// </summary>
    private static readonly IDictionary<int, LightMapPixelObject> PixelObjects = new Dictionary<int, LightMapPixelObject>();

    private int id;
    private int imageId;
    private float x;
    private float y;
    private bool inverted;

    /// <summary>
    /// Whether the object is in the scene and the frame id returned by the texture pool; -1 means
    /// none.
    /// </summary>
    private bool addedToScene = false;
    private int rFrameId = -1;

    private LightMapPixelObject(int  _id, float _x, float _y, int _imageId, bool _inverted)
    {
        id = _id;
        x = _x;
        y = _y;
        imageId = _imageId;
        inverted = _inverted;
    }
    
    #region External
    public static void Clear()
    {
        PixelObjects.Clear();
        PixelObjectsRefCounts.Clear();
    }

    /// <summary>
    /// The first reference creates the object with this position and image. Later references only
    /// add the sector, so the first position and image are kept.
    /// </summary>
    public static void addRefference(int SectorAddress, int _id, float _x, float _y, int _imageId, bool _inverted)
    {
        if (!LightMapPixelObject.PixelObjectsRefCounts.Contains(_id))
        {
            LightMapPixelObject.PixelObjectsRefCounts.Add(_id, new C5.HashSet<int>());
            LightMapPixelObject.PixelObjectsRefCounts[_id].Add(SectorAddress);
            LightMapPixelObject.PixelObjects.Add(_id, new LightMapPixelObject(_id, _x, _y, _imageId, _inverted));
        }
        else
        {
            LightMapPixelObject.PixelObjectsRefCounts[_id].Add(SectorAddress);
        }
    }

    /// <summary>
    /// An unknown id is ignored. The scene object itself is removed later by StepDraw, once the set
    /// is empty.
    /// </summary>
    public static void delRefference(int SectorAddress, int id)
    {
        if(!PixelObjectsRefCounts.Contains(id))
            return;
        
        PixelObjectsRefCounts[id].Remove(SectorAddress);
    }

    /// <summary>
    /// Restoring only re-links ids that already exist; an id never seen through addRefference is
    /// skipped.
    /// </summary>
    public static void restoreRefference(int SectorAddress, int id)
    {
        if(!PixelObjectsRefCounts.Contains(id))
            return;
        
        PixelObjectsRefCounts[id].Add(SectorAddress);
    }
    #endregion

    /// <summary>
    /// Coroutine step that reconciles the scene with the reference counts.
    /// </summary>
    public class StepDraw : SynelixFeudals.YieldInstruction
    {
        public StepDraw()
        {
            routine = stepDraw();
        }
        
        private IEnumerator stepDraw()
        {
            int added = 0, activated = 0, deactivated = 0;
            // Iterates over a snapshot of the keys, so the dictionary may change while the routine
            // is suspended; ids removed meanwhile are skipped by the next check.
            foreach (var id in new List<int>(PixelObjects.Keys))
            {
                if(FixedtimeDrawRoutines.NeedBreak()) yield break;
                if (!PixelObjects.ContainsKey(id)) continue;
                var lMPO = PixelObjects[id];
                // An id with no reference set counts as 0 references.
                int refCnt = PixelObjectsRefCounts.Contains(id) ? PixelObjectsRefCounts[id].Count : 0;
                
                if (!lMPO.addedToScene && refCnt > 0)
                {
                    var imgName = MapProtocol.ImageNames[lMPO.imageId] + ".png";
                    // The object is drawn at depth -50. It counts as added only when the pool
                    // returns a frame id above 0; otherwise addedToScene stays false and the next
                    // run tries again.
                    lMPO.rFrameId = API.instance.Textures.AddToPoolOfSceneImg("MPO{0}", lMPO.id, imgName, new Vector3(lMPO.x, lMPO.y, -50));
                    lMPO.addedToScene = lMPO.rFrameId > 0;
                    if(lMPO.addedToScene) ++added;
                }
                else if (refCnt < 1 && lMPO.addedToScene)
                {
                    // The last reference is gone, so the frame is returned to the pool and the
                    // object can be added again later.
                    API.instance.Textures.RemoveFromPoolOfSceneImg(lMPO.rFrameId);
                    lMPO.rFrameId = -1;
                    lMPO.addedToScene = false;
                    ++deactivated;
                }
                if(!FixedtimeDrawRoutines.CanProcess())
                    yield return true;
            }
            if(added > 0 || activated > 0 || deactivated > 0) Log.w(string.Format("LightMapPixelObject.draw added: {0}, activated: {1}, deactivated: {2}", added, activated, deactivated));
            yield break;
        }
    }
}
}
