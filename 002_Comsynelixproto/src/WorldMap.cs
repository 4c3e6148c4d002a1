/*
 * Defines the world map exchange. A request carries flags, a viewport centre cell and the sectors
 * the client holds. An answer returns a size protocol, int-to-string and int-to-int dictionaries,
 * and sectors. Each sector nests cells, each with a tile object and a city object that hasCity
 * tests for, plus positioned pixel objects and three name dictionaries of its own. MapCells and
 * MapCell are a separate, flat form in which each cell carries its names directly. Types with a
 * nested Builder have setters that return the builder, so calls chain.
 */
using System.Collections.Generic;

namespace Com.synelix.proto
{
  // The world map: WorldMapRequest/WorldMapAnswer of map_db.php (MapProtocol.cs) and the MapCells of getMapCells (AfterGetHelper.cs).

  public class WorldMapRequest : Message<WorldMapRequest, WorldMapRequest.Builder>
  {
    /// <summary>
    /// Despite the Get prefix, these are stored request fields with setters. Two are bools, and
    /// GetUserRelations is an int.
    /// </summary>
    public bool GetProtocol { get => G<bool>(); set => S(value); }
    public bool GetImageNames { get => G<bool>(); set => S(value); }
    public int GetUserRelations { get => G<int>(); set => S(value); }
    public WorldMapCellAddress VpCenterTile { get => G<WorldMapCellAddress>(); set => S(value); }
    /// <summary>
    /// Each entry is a full WorldMapSector. The builder adds them only one at a time, through
    /// addClientSectors.
    /// </summary>
    public List<WorldMapSector> ClientSectors { get => L<WorldMapSector>(); set => S(value); }

    public class Builder : MessageBuilder<WorldMapRequest, Builder>
    {
      /// <summary>
      /// Each method returns the Builder itself, so a request can be written as one chain of set
      /// and add calls.
      /// </summary>
      public Builder setGetProtocol(bool v) => Set(v);
      public Builder setGetImageNames(bool v) => Set(v);
      public Builder setGetUserRelations(int v) => Set(v);
      public Builder setVpCenterTile(WorldMapCellAddress v) => Set(v);
      /// <summary>
      /// Call this once per sector; there is no method to add a whole list.
      /// </summary>
      public Builder addClientSectors(WorldMapSector v) => Add(v);
    }
  }

  public class WorldMapCellAddress : Message<WorldMapCellAddress, WorldMapCellAddress.Builder>
  {
    /// <summary>
    /// A plain pair of ints, used by the request as VpCenterTile. For example, setX(3).setY(5) on
    /// its builder gives the cell at 3, 5.
    /// </summary>
    public int X { get => G<int>(); set => S(value); }
    public int Y { get => G<int>(); set => S(value); }

    public class Builder : MessageBuilder<WorldMapCellAddress, Builder>
    {
      public Builder setX(int v) => Set(v);
      public Builder setY(int v) => Set(v);
    }
  }

  public class WorldMapAnswer : Message<WorldMapAnswer, WorldMapAnswer.Builder>
  {
    public WorldMapProtocol Protocol { get => G<WorldMapProtocol>(); set => S(value); }
    public List<WorldMapIntStringDict> ImageNames { get => L<WorldMapIntStringDict>(); set => S(value); }
    public List<WorldMapIntIntDict> Relations { get => L<WorldMapIntIntDict>(); set => S(value); }
    public List<WorldMapSector> Sectors { get => L<WorldMapSector>(); set => S(value); }

    /// <summary>
    /// The answer builder has no setters, only clear methods for the image names and relations
    /// lists. Its other fields can still be written through the property setters.
    /// </summary>
    public class Builder : MessageBuilder<WorldMapAnswer, Builder>
    {
      public Builder clearImageNames() => Clear();
      public Builder clearRelations() => Clear();
    }
  }

  public class WorldMapProtocol : Message<WorldMapProtocol>
  {
    /// <summary>
    /// Six ints in X/Y or width/height pairs at three levels: sector size, sector tile size and map
    /// tile size. This class has neither a builder nor has methods.
    /// </summary>
    public int SectorTileSizeX { get => G<int>(); set => S(value); }
    public int SectorTileSizeY { get => G<int>(); set => S(value); }
    public int SectorTileWidth { get => G<int>(); set => S(value); }
    public int SectorTileHeight { get => G<int>(); set => S(value); }
    public int MapTileWidth { get => G<int>(); set => S(value); }
    public int MapTileHeight { get => G<int>(); set => S(value); }
  }

  public class WorldMapSector : Message<WorldMapSector, WorldMapSector.Builder>
  {
    /// <summary>
    /// The builder below covers only these three int header fields. The lists are reachable through
    /// their property setters.
    /// </summary>
    public int SectorAddress { get => G<int>(); set => S(value); }
    public int SectorType { get => G<int>(); set => S(value); }
    public int SectorVersion { get => G<int>(); set => S(value); }
    public List<WorldMapCell> Cells { get => L<WorldMapCell>(); set => S(value); }
    /// <summary>
    /// L1tiles are pixel objects that carry their own X and Y. A cell's L2tile has no coordinates
    /// and is placed by the cell that holds it.
    /// </summary>
    public List<WorldMapPixelObject> L1tiles { get => L<WorldMapPixelObject>(); set => S(value); }
    /// <summary>
    /// The three name tables are lists of key and value pairs rather than maps, so a lookup has to
    /// scan them or first build a dictionary from Key and Value.
    /// </summary>
    public List<WorldMapIntStringDict> CityNames { get => L<WorldMapIntStringDict>(); set => S(value); }
    public List<WorldMapIntStringDict> UserNames { get => L<WorldMapIntStringDict>(); set => S(value); }
    public List<WorldMapIntStringDict> ClanNames { get => L<WorldMapIntStringDict>(); set => S(value); }

    public class Builder : MessageBuilder<WorldMapSector, Builder>
    {
      public Builder setSectorAddress(int v) => Set(v);
      public Builder setSectorType(int v) => Set(v);
      public Builder setSectorVersion(int v) => Set(v);
    }
  }

  public class WorldMapCell : Message<WorldMapCell>
  {
    /// <summary>
    /// Besides the presence of City, no other cell field can be tested.
    /// </summary>
    public int RelativeAddress { get => G<int>(); set => S(value); }
    public int CanBuild { get => G<int>(); set => S(value); }
    public WorldMapTileObject L2tile { get => G<WorldMapTileObject>(); set => S(value); }
    public WorldMapCityObject City { get => G<WorldMapCityObject>(); set => S(value); }
    public bool hasCity() => H();
  }

  public class WorldMapTileObject : Message<WorldMapTileObject>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int ImageId { get => G<int>(); set => S(value); }
    public bool Inverted { get => G<bool>(); set => S(value); }
  }

  public class WorldMapPixelObject : Message<WorldMapPixelObject>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int X { get => G<int>(); set => S(value); }
    public int Y { get => G<int>(); set => S(value); }
    public int ImageId { get => G<int>(); set => S(value); }
    public bool Inverted { get => G<bool>(); set => S(value); }
  }

  /// <summary>
  /// Every one of the thirteen fields has a matching has method, so each can be checked for
  /// presence on its own.
  /// </summary>
  public class WorldMapCityObject : Message<WorldMapCityObject>
  {
    public int CityId { get => G<int>(); set => S(value); }
    public int MapObjectType { get => G<int>(); set => S(value); }
    public int CityState { get => G<int>(); set => S(value); }
    public int CityBuildingLevel { get => G<int>(); set => S(value); }
    public int CityBuildingType { get => G<int>(); set => S(value); }
    public int MapImageId { get => G<int>(); set => S(value); }
    public int CityReligion { get => G<int>(); set => S(value); }
    /// <summary>
    /// CityLastAttackTime is the only long in this class. UserOnline is an int here, where MapCell
    /// uses a bool Online.
    /// </summary>
    public long CityLastAttackTime { get => G<long>(); set => S(value); }
    public int CityUserId { get => G<int>(); set => S(value); }
    public int UserClanId { get => G<int>(); set => S(value); }
    public int UserOnline { get => G<int>(); set => S(value); }
    public int UserImmortalType { get => G<int>(); set => S(value); }
    public int UserImmortalExpire { get => G<int>(); set => S(value); }
    public bool hasCityId() => H();
    public bool hasMapObjectType() => H();
    public bool hasCityState() => H();
    public bool hasCityBuildingLevel() => H();
    public bool hasCityBuildingType() => H();
    public bool hasMapImageId() => H();
    public bool hasCityReligion() => H();
    public bool hasCityLastAttackTime() => H();
    public bool hasCityUserId() => H();
    public bool hasUserClanId() => H();
    public bool hasUserOnline() => H();
    public bool hasUserImmortalType() => H();
    public bool hasUserImmortalExpire() => H();
  }

  public class WorldMapIntStringDict : Message<WorldMapIntStringDict>
  {
    /// <summary>
    /// One message holds a single entry, and a dictionary is a repeated list of these.
    /// </summary>
    public int Key { get => G<int>(); set => S(value); }
    public string Value { get => G<string>(); set => S(value); }
  }

  public class WorldMapIntIntDict : Message<WorldMapIntIntDict>
  {
    public int Key { get => G<int>(); set => S(value); }
    public int Value { get => G<int>(); set => S(value); }
  }

  public class MapCells : Message<MapCells>
  {
    /// <summary>
    /// Unlike WorldMapSector, this holds the cells in one list with no sector header.
    /// </summary>
    public List<MapCell> Cells { get => L<MapCell>(); set => S(value); }
    public List<MapCell> getCells() => L<MapCell>();
  }

  public class MapCell : Message<MapCell>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int ObjectId { get => G<int>(); set => S(value); }
    public int ObjectType { get => G<int>(); set => S(value); }
    public int ResourceMapId { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int State { get => G<int>(); set => S(value); }
    public int Religion { get => G<int>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int BuildingType { get => G<int>(); set => S(value); }
    /// <summary>
    /// City, user and clan names are stored inline as strings, not looked up in dictionaries as in
    /// the sector form.
    /// </summary>
    public string CityName { get => G<string>(); set => S(value); }
    public int Relation { get => G<int>(); set => S(value); }
    public int CanBuild { get => G<int>(); set => S(value); }
    public long LastAttackTime { get => G<long>(); set => S(value); }
    public int UserId { get => G<int>(); set => S(value); }
    public string UserName { get => G<string>(); set => S(value); }
    public int ClanId { get => G<int>(); set => S(value); }
    public string ClanName { get => G<string>(); set => S(value); }
    public bool Online { get => G<bool>(); set => S(value); }
    public int ImmortalType { get => G<int>(); set => S(value); }
    public int ImmortalExpire { get => G<int>(); set => S(value); }
    public int CellCoordinate { get => G<int>(); set => S(value); }
    /// <summary>
    /// Only eleven of the twenty-one fields have a has method. Fields such as Id, Online and
    /// CellCoordinate can only be read.
    /// </summary>
    public bool hasObjectId() => H();
    public bool hasImage() => H();
    public bool hasState() => H();
    public bool hasReligion() => H();
    public bool hasLevel() => H();
    public bool hasBuildingType() => H();
    public bool hasCityName() => H();
    public bool hasRelation() => H();
    public bool hasCanBuild() => H();
    public bool hasUserId() => H();
    public bool hasClanId() => H();
  }
}
