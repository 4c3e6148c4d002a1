/*
 * Describes the client's message formats as one text table of messages and numbered fields, and
 * declares the enums that the table and its callers name. Enum-typed fields in the table, such as
 * PurchasePosition.Market, ServerEventInfo.Status and ServerNotification.Type, refer by name to
 * the enums declared below. Several enums carry alias members that share a value with an existing
 * member, so callers can use either spelling, and NotificationType adds two members with numbers
 * of their own. The Wire enum in the second namespace lists the protobuf wire types that are
 * paired with field numbers when a field key is encoded.
 */
namespace Com.synelix.proto
{
  // The field table of every message (.proto-like; parsed once by ProtoSchema, so the numbers live only here).
  // A field's C# type is the property's: int32=int, int64=long, float, bool, string, bytes=byte[], enum or message by name.
  public static partial class ProtoSchema
  {
    /// <summary>
    /// Kept as a verbatim string, so its line breaks are part of the text and a double quote inside
    /// it would have to be written twice. Within a message, the numbers are the fields' wire
    /// identities. They must stay unique per message, and renumbering one means data encoded under
    /// the old number no longer matches that field. Example under protobuf key rules: DataPack's
    /// repeated Troop = 3 holds messages, so each TroopInfo element is sent as its own
    /// LengthDelimited record with key (3 &lt;&lt; 3) | 2 = 26.
    /// </summary>
    public const string Table = @"
message DataPack {
  int32 Version = 1;  LocalizedStrings LocalizedStrings = 2;
  repeated TroopInfo Troop = 3;  repeated CompanyPoints CompanyPoints = 4;  repeated CompanyRegions CompanyRegions = 5;
  repeated InfoBuilding BuildingInfo = 6;  repeated Research Researches = 7;  repeated Subscription Subscriptions = 8;
  repeated InfoPremiumItem PremiumItems = 9;  repeated ClanPost ClanPost = 10;  repeated Room Rooms = 11;
  repeated Science Sciences = 12;  repeated UnionScience UnionSciences = 13;  repeated Achievement Achievements = 14;
  repeated RespectContract RespectContract = 15;  repeated TroopRestriction TroopRestrictions = 16;
  repeated TroopUpgradeCost TroopUpgradeCosts = 17;  repeated TroopUpgrade TroopUpgrades = 18;
  repeated InfoMercenary Mercenaries = 19;  repeated InfoPurchaseType PurchaseTypes = 20;
  repeated FillWarehouse FillWarehouses = 21;  repeated CultureCityCount CultureCityCounts = 22;
  repeated TimerList TimersList = 23;  repeated InfoBonusType BonusType = 24;  repeated Condition Conditions = 25;
  repeated InfoBuildingProductivity BuildingProductivities = 26;  repeated InfoBuildingRestriction BuildingRestrictions = 27;
  repeated ResearchRestriction ResearchRestrictions = 28;  repeated BuildingTypeResearch BuildingTypeResearches = 29;
  repeated SubscriptionBonus SubscriptionBonuses = 30;  repeated HeroReligiousStatic HeroReligiousStatics = 31;
  repeated InfoClanLevel InfoClanLevels = 32;  repeated InfoRoomRestriction InfoRoomRestrictions = 33;
  repeated ScienceRestriction ScienceRestrictions = 34;  repeated UnionScienceRestriction UnionscienceRestrictions = 35;
  repeated ClanAchievement ClanAchievementList = 36;  repeated InfoAvatar AvatarList = 37;  repeated Quest Quests = 38;
  repeated QuestCondition QuestConditions = 39;  repeated QuestRestriction QuestRestrictions = 40;
  repeated InfoReport UserReport = 41;  repeated PurchasePosition PurchasePositions = 42;  repeated Gem Gems = 43;
  repeated ClanRangHelper ClanRangHelper = 44;  repeated FieldsLocalizeIds FieldsLocalizeIds = 45;
}
message LocalizedStrings { int32 Version = 1; string Locale = 2; repeated LocalizedString Text = 3; }
message LocalizedString { int32 Key = 1; string Value = 2; }
message TroopInfo {
  int32 Id = 1; int32 Type = 2; int32 Name = 3; string Image = 4; int32 Attack = 5; int32 DefenceInf = 6;
  int32 DefenceCav = 7; int32 DefenceRan = 8; int32 Speed = 9; int32 Upkeep = 10; int32 Description2 = 11;
  string Description2Param1 = 12; int32 ProductivityType = 13; float ProductivityAmount = 14; int32 CostWood = 15;
  int32 CostStone = 16; int32 CostIron = 17; int32 CostFood = 18; int32 CostSilver = 19; int32 Capacity = 20;
  int32 Destruction = 21; bool MoneyOnly = 22; bool IsZombie = 23; bool IsTrap = 24; float GoldCoef = 25;
}
message CompanyPoints {
  int32 Id = 1; int32 Name = 2; int32 DeffencerName = 3; int32 Region = 4; float PvpProbability = 5; int32 PosX = 6;
  int32 PosY = 7; string Avatar = 8; int32 MinTime = 9; int32 MaxTime = 10; int32 PremiumAward = 11; string Image = 12;
}
message CompanyRegions { int32 Id = 1; int32 Name = 2; }
message InfoBuilding {
  int32 BuildingId = 1; string BinName = 2; int32 Level = 3; int32 BuildingType = 4; int32 Name = 5;
  int32 BriefDescription = 6; int32 FullDescription = 7; string Image = 8; int32 CostWood = 9; int32 CostStone = 10;
  int32 CostIron = 11; int32 CostFood = 12; int32 CostSilver = 13; int32 CostGold = 14; float ProductivityAmount = 15;
  int32 Upkeep = 16; bool ForCitadel = 17; int32 LocationType = 18; bool IsReligious = 19; int32 CapitalType = 20;
  int32 SortType = 21; float Specific = 22; float Specific2 = 23; repeated InfoBuildingGem Gems = 24;
}
message InfoBuildingGem { int32 GemType = 1; int32 Amount = 2; }
message InfoBuildingRestriction { int32 BuildingId = 1; int32 RestrictionType = 2; int32 Value = 3; int32 Value2 = 4; }
message InfoBuildingProductivity { int32 BuildingId = 1; int32 ProductivityType = 2; int32 EffectType = 3; float Amount = 4; }
message BuildingTypeResearch { int32 BuildingType = 1; int32 ResearchId = 2; }
message Research {
  int32 Id = 1; int32 Type = 2; int32 Data = 3; int32 Name = 4; int32 Description = 5; string DescriptionParam1 = 6;
  string Image = 7;
}
message ResearchRestriction { int32 ResearchId = 1; int32 BuildingLevel = 2; int32 BuildingType = 3; }
message Subscription {
  int32 Id = 1; int32 Name = 2; int32 Cost = 3; int32 Description = 4; string DescriptionParam1 = 5; int32 Length = 6;
  int32 Type = 7; bool CanBuy = 8; int32 MarketingType = 9; string Image = 10;
}
message SubscriptionBonus { int32 Id = 1; int32 SubscriptionId = 2; int32 BonusType = 3; float BonusAmount = 4; }
message InfoPremiumItem {
  int32 Id = 1; int32 Name = 2; string Code = 3; string Code2 = 4; int32 Level = 5; int32 Cost = 6; int32 CostRespect = 7;
  string Icon = 8; int32 Description = 9; int32 CanBuy = 10; int32 PremiumAccelerations = 11; int32 PremiumBest = 12;
  int32 PremiumBonuses = 13; int32 PremiumMercenaries = 14; int32 PremiumResources = 15; int32 SendArmyBonuses = 16;
  repeated InfoPremiumAward Awards = 17;
}
message InfoPremiumAward { string AwardItemType = 1; int32 Id = 2; int32 Count = 3; }
message ClanPost { int32 Id = 1; int32 Name = 2; int32 Rang = 3; int32 ObjectType = 4; }
message Room {
  int32 Id = 1; int32 Type = 2; int32 Level = 3; int32 Name = 4; int32 CostWood = 5; int32 CostIron = 6; int32 CostFood = 7;
  int32 CostStone = 8; int32 CostSilver = 9; int32 CostGold = 10; float ProductivityAmount = 11; string Image = 12;
  int32 Description = 13; string DescriptionParam1 = 14; int32 DescriptionAdd = 15; float Bonuses = 16; int32 Rating = 17;
  string BinName = 18;
}
message InfoRoomRestriction { int32 Id = 1; int32 RoomId = 2; int32 Type = 3; int32 Value = 4; }
message Science {
  int32 Id = 1; int32 Type = 2; int32 Level = 3; int32 Name = 4; int32 CostWood = 5; int32 CostIron = 6; int32 CostFood = 7;
  int32 CostStone = 8; int32 CostGold = 9; int32 CostSilver = 10; float ProductivityAmount = 11; string Image = 12;
  int32 Description = 13; string DescriptionParam1 = 14; int32 Description2 = 15; string Description2Param1 = 16;
  int32 GroupType = 17; int32 UniversityLevel = 18; int32 PositionInTree = 19;
}
message ScienceRestriction {
  int32 Id = 1; int32 ScienceId = 2; int32 RestrictionType = 3; int32 Value = 4; int32 ValueType = 5; int32 ValueLevel = 6;
  int32 NeedScienceId = 7; int32 NeedBuildingId = 8;
}
message UnionScience {
  int32 Id = 1; int32 Type = 2; int32 Level = 3; int32 Passive = 4; int32 Name = 5; int32 CostWood = 6; int32 CostIron = 7;
  int32 CostFood = 8; int32 CostStone = 9; int32 CostSilver = 10; float ProductivityAmount = 11; string Image = 12;
  int32 Description = 13; string DescriptionParam1 = 14; int32 Description2 = 15; int32 ActivateEssence = 16;
  float ActivateAmount = 17; int32 CooldownAmount = 18; int32 GroupId = 19;
}
message UnionScienceRestriction {
  int32 Id = 1; int32 UnionscienceId = 2; int32 RestrictionType = 3; int32 Value = 4; int32 ValueType = 5;
  int32 ValueLevel = 6; int32 NeedUnionscienceId = 7;
}
message Achievement {
  int32 Id = 1; int32 AcType = 2; int32 GroupType = 3; int32 Condition = 4; int32 Level = 5; int32 Name = 6;
  int32 Description = 7; int32 IntAltDescription = 8; int32 Points = 9; int32 T2 = 10; string B2 = 11; string IconName = 12;
}
message ClanAchievement {
  int32 Id = 1; int32 Type = 2; int32 Condition = 3; int32 Level = 4; int32 Name = 5; int32 Description = 6;
  string DescriptionParam1 = 7; int32 IntAltDescription = 8; string IconName = 9;
}
message RespectContract { int32 Id = 1; int32 Description = 2; int32 TimeCost = 3; float RespectValue = 4; }
message TroopRestriction { int32 TroopId = 1; int32 Type = 2; int32 Value = 3; }
message TroopUpgrade { int32 Id = 1; int32 TroopId = 2; int32 UpgradeType = 3; int32 UpgradeLevel = 4; float Bonus = 5; }
message TroopUpgradeCost {
  int32 Id = 1; int32 TroopId = 2; int32 Level = 3; int32 CostWood = 4; int32 CostStone = 5; int32 CostIron = 6;
  int32 CostFood = 7; int32 CostSilver = 8; float ProductivityAmount = 9;
}
message InfoMercenary {
  int32 Id = 1; int32 TroopId = 2; int32 MarketingType = 3; int32 Cost = 4; int32 ProductionTime = 5; int32 Amount = 6;
  int32 AmountMax = 7;
}
message InfoPurchaseType { int32 Id = 1; int32 Cost = 2; }
message FillWarehouse {
  int32 Id = 1; int32 Description = 2; string DescriptionParam1 = 3; int32 Procent = 4; int32 Cost = 5;
  int32 MarketingType = 6; string Image = 7;
}
message CultureCityCount { int32 Id = 1; int32 CulturePoints = 2; }
message TimerList {
  int32 Id = 1; int32 Description = 2; string DescriptionParam1 = 3; int32 Amount = 4; int32 Cost = 5; string Image = 6;
}
message InfoBonusType { int32 Id = 1; int32 Description = 2; int32 DescriptionPercents = 3; string Image = 4; string Subimage = 5; }
message Condition { int32 Id = 1; int32 Type = 2; int32 Data = 3; }
message HeroReligiousStatic {
  int32 Id = 1; int32 Name = 2; int32 HeroClass = 3; int32 Level = 4; string Image = 5; string CostJson = 6;
  string CityBonusesJson = 7; string ArmyBonusesJson = 8; float ProductivityAmount = 9; int32 Speed = 10;
  int32 Upkeep = 11; int32 HealthMax = 12;
}
message InfoClanLevel { int32 Id = 1; int32 UserCount = 2; int32 ClanPoints = 3; int32 Speed = 4; }
message InfoAvatar { int32 Id = 1; string Image = 2; int32 Type = 3; }
message Quest {
  int32 Id = 1; int32 Name = 2; string NameParam1 = 3; int32 Task = 4; string TaskParam1 = 5; int32 Content = 6;
  string ContentParam1 = 7; int32 GainWood = 8; int32 GainIron = 9; int32 GainFood = 10; int32 GainStone = 11;
  int32 GainMoney = 12; int32 GainSilver = 13; int32 QuestTypeId = 14; int64 TimeToComplete = 15; int32 Priority = 16;
  string IconImage = 17;
}
message QuestCondition { int32 Id = 1; int32 QuestId = 2; int32 ConditionId = 3; }
message QuestRestriction { int32 Id = 1; int32 QuestId = 2; int32 Type = 3; int32 Data = 4; }
message InfoReport {
  int32 ReportId = 1; int32 Type = 2; int64 Time = 3; bool Unread = 4; bool Winner = 5; string AttackerName = 6;
  string DeffencerName = 7; string Message = 8; string Data = 9; int32 CompanyPoint = 10;
}
message PurchasePosition {
  int32 Id = 1; PurchaseMarket Market = 2; string SkuName = 3; string MarketSkuName = 4; int32 SkuBaseQuantity = 5;
  int32 SkuAddQuantity = 6; string SkuRibbon = 7; float SkuOldPrice = 8; float SkuNewPrice = 9; int32 SkuPremiumItemId = 10;
  int32 SkuOldCrystalPrice = 11; int32 SkuNewCrystalPrice = 12;
}
message Gem { int32 Id = 1; int32 Name = 2; string Image = 3; int32 Description = 4; float Probability = 5; }
message ClanRangHelper { int32 Rang = 1; int32 HelpCount = 2; }
message FieldsLocalizeIds { int32 Id = 1; int32 NameId = 2; }

message WorldMapRequest {
  bool GetProtocol = 1; bool GetImageNames = 2; int32 GetUserRelations = 3; WorldMapCellAddress VpCenterTile = 4;
  repeated WorldMapSector ClientSectors = 5;
}
message WorldMapCellAddress { int32 X = 1; int32 Y = 2; }
message WorldMapAnswer {
  WorldMapProtocol Protocol = 1; repeated WorldMapIntStringDict ImageNames = 2; repeated WorldMapIntIntDict Relations = 3;
  repeated WorldMapSector Sectors = 4;
}
message WorldMapProtocol {
  int32 SectorTileSizeX = 1; int32 SectorTileSizeY = 2; int32 SectorTileWidth = 3; int32 SectorTileHeight = 4;
  int32 MapTileWidth = 5; int32 MapTileHeight = 6;
}
message WorldMapSector {
  int32 SectorAddress = 1; int32 SectorType = 2; int32 SectorVersion = 3; repeated WorldMapCell Cells = 4;
  repeated WorldMapPixelObject L1tiles = 5; repeated WorldMapIntStringDict CityNames = 6;
  repeated WorldMapIntStringDict UserNames = 7; repeated WorldMapIntStringDict ClanNames = 8;
}
message WorldMapCell { int32 RelativeAddress = 1; int32 CanBuild = 2; WorldMapTileObject L2tile = 3; WorldMapCityObject City = 4; }
message WorldMapTileObject { int32 Id = 1; int32 ImageId = 2; bool Inverted = 3; }
message WorldMapPixelObject { int32 Id = 1; int32 X = 2; int32 Y = 3; int32 ImageId = 4; bool Inverted = 5; }
message WorldMapCityObject {
  int32 CityId = 1; int32 MapObjectType = 2; int32 CityState = 3; int32 CityBuildingLevel = 4; int32 CityBuildingType = 5;
  int32 MapImageId = 6; int32 CityReligion = 7; int64 CityLastAttackTime = 8; int32 CityUserId = 9; int32 UserClanId = 10;
  int32 UserOnline = 11; int32 UserImmortalType = 12; int32 UserImmortalExpire = 13;
}
message WorldMapIntStringDict { int32 Key = 1; string Value = 2; }
message WorldMapIntIntDict { int32 Key = 1; int32 Value = 2; }
message MapCells { repeated MapCell Cells = 1; }
message MapCell {
  int32 Id = 1; int32 ObjectId = 2; int32 ObjectType = 3; int32 ResourceMapId = 4; string Image = 5; int32 State = 6;
  int32 Religion = 7; int32 Level = 8; int32 BuildingType = 9; string CityName = 10; int32 Relation = 11; int32 CanBuild = 12;
  int64 LastAttackTime = 13; int32 UserId = 14; string UserName = 15; int32 ClanId = 16; string ClanName = 17; bool Online = 18;
  int32 ImmortalType = 19; int32 ImmortalExpire = 20; int32 CellCoordinate = 21;
}

message Server {
  int64 Pong = 1; repeated ServerEventInfo Events = 2; repeated int32 NeedUpdateResources = 3;
  repeated string CityQueBuilding = 4; repeated ServerNotification Notes = 5; repeated EMessage EventMessages = 6;
}
message ServerEventInfo { int64 EventId = 1; ServerEventStatus Status = 2; }
message ServerNotification { NotificationType Type = 1; string Data = 2; repeated int32 Params = 3; }
message EMessage { int32 UserId = 1; bool Shared = 2; string MsgCode = 3; string TextArray = 4; }

message BackendMessage { FacebookSendData SendFacebook = 1; TwitterSendData SendTwitter = 2; }
message FacebookSendData { bool ForceLogin = 1; repeated string Param = 2; }
message TwitterSendData { bool ForceLogin = 1; repeated string Param = 2; }
message GetMarketSKUsDetail { PurchaseMarket Market = 1; repeated string QuerySkuNames = 2; }
";
  }


  #region Enums
  /// <summary>
  /// Market selector for PurchasePosition and GetMarketSKUsDetail. It has no member at 0, so a
  /// Market that is never assigned holds the unnamed value 0, and Enum.IsDefined returns false for
  /// it.
  /// </summary>
  public enum PurchaseMarket
  {
    GooglePlay = 1,
    /// <summary>
    /// Second spelling of the same value 1. Both names compare equal, a switch may use only one of
    /// them as a case label, and Enum.ToString on value 1 may return either name.
    /// </summary>
    GOOGLE_PLAY = GooglePlay,
  }

  /// <summary>
  /// Stages run from qued to processed with values rising from 1 to 5 in that order.
  /// default(MessageProcessingStatus) is 0, which matches none of them.
  /// </summary>
  public enum MessageProcessingStatus
  {
    qued = 1,
    sent = 2,
    received = 3,
    processing = 4,
    processed = 5,
  }

  
  /// <summary>
  /// Kind carried in ServerNotification.Type. Values 1 to 50 run without gaps, then numbering jumps
  /// to 101. The members after 103 are either aliases or the two extra numbers 104 and 105.
  /// </summary>
  public enum NotificationType
  {
    SELF_TROOP_ARRIVAL = 1,
    SELF_TROOP_RETURN = 2,
    ALIEN_TROOP_CAMPAIGN = 3,
    ALIEN_TROOP_CANCEL = 4,
    ALIEN_TROOP_SPEEDUP = 5,
    ALIEN_TROOP_ARRIVAL = 6,
    ALIEN_WAGGON_CAMPAIGN = 7,
    ALIEN_WAGGON_ARRIVAL = 8,
    /// <summary>
    /// SELF_WAGON_ARRIVAL below is defined by this name, so changing this value to anything other
    /// than 9 moves the alias with it.
    /// </summary>
    SELF_WAGGON_ARRIVAL = 9,
    SELF_WAGGON_RETURN = 10,
    MERCENARY_ARRIVAL = 11,
    RESEARCH_FINISHED = 12,
    /// <summary>
    /// SELF_SCIENCE_FINISHED reuses this value 13, so anything keyed by the number cannot tell the
    /// two names apart.
    /// </summary>
    SCIENCE_FINISHED = 13,
    CLAN_SCIENCE_FINISHED = 14,
    BUILDING_BUILT = 15,
    UPGRADE_FINISHED = 16,
    SELF_UNIT_DIED = 17,
    CLAN_ROLE_CHANGED = 18,
    CLAN_DISBANDED = 19,
    PARTNERSHIP_CHANGE = 20,
    SELF_PARTNERSHIP_CHANGE = 21,
    SELF_NEW_MAIL = 22,
    SELF_UNIT_BUILT = 23,
    SELF_TROOP_CAMPAIGN = 24,
    SELF_SEND_MESSAGE = 25,
    ALIEN_SEND_MESSAGE = 26,
    SELF_CITY_DESTROY = 27,
    SELF_BUILDING_DESTROY = 28,
    SELF_ROOM_FINISHED = 29,
    SELF_ROOM_BONUS_EXPIRE = 30,
    CLAN_SET_ROLE = 31,
    SELF_CITY_CREATE = 32,
    SELF_NEW_ACHIVMENT = 33,
    CLAN_INVITE_ACCEPT = 34,
    CLAN_NEW_ACHIVMENT = 35,
    SELF_BUILDING_DAMAGE = 36,
    SELF_SUBSCRIPTION_EXPIRE = 37,
    SELF_SETTLERS_COMEBACK = 38,
    SELF_TAKE_DAILY_BONUS = 39,
    SELF_BUILDING_START = 40,
    SELF_CITY_CAPTURED = 41,
    CLAN_SEND_NEED_HELP = 42,
    SELF_RESPECT_CONTRACT_FINISHED = 43,
    SELF_BUILDING_DESTROY_FINISH = 44,
    SELF_COMPANY_POINT_FINISH = 45,
    ACCELERATE_BUILDING_CLANMATE = 46,
    ACCELERATE_SCIENCE_CLANMATE = 47,
    CLANMATE_BUILDING_FINISH = 48,
    CLANMATE_SCIENCE_FINISH = 49,
    SELF_BUILDING_RESTORE = 50,
    /// <summary>
    /// 101 to 103 sit apart from the 1 to 50 block. 102 and 103 each get a second name further
    /// down, which resolves to the same number.
    /// </summary>
    CITY_QUE_BUILDING_CHANGED = 101,
    NEED_UPDATE_CITY_RESOURCES = 102,
    EVENT_STATUS_CHANGED = 103,
    // names the callers use: aliases where the callback fits (ServerEvents.cs; the 102/103 callbacks read CityId/ServerEventInfo,
    // which only the client's own FOR_CITY/NEW_SERVER_EVENT_INFO notifications carry); UNIT_BUILT and BUILDING_BUILT_REMOTE
    // are subscribed beside SELF_UNIT_BUILT/BUILDING_BUILT to the same callback, so they need numbers of their own
    SELF_WAGON_ARRIVAL = SELF_WAGGON_ARRIVAL,
    SELF_WAGON_RETURN = SELF_WAGGON_RETURN,
    /// <summary>
    /// Same value 13 as SCIENCE_FINISHED. A switch that already has a case for SCIENCE_FINISHED
    /// cannot add this name as well, because that is a duplicate case label.
    /// </summary>
    SELF_SCIENCE_FINISHED = SCIENCE_FINISHED,
    /// <summary>
    /// Both this name and NEW_SERVER_EVENT_INFO below take their values from the 102 and 103
    /// members. Renaming those members breaks these lines at compile time, and renumbering them
    /// moves the aliases along.
    /// </summary>
    NEED_UPDATE_RESOURCES_FOR_CITY = NEED_UPDATE_CITY_RESOURCES,
    NEW_SERVER_EVENT_INFO = EVENT_STATUS_CHANGED,
    /// <summary>
    /// 104 and 105 follow 103, the largest value above. A new member numbered 104 or 105 would
    /// become another name for one of these rather than a distinct kind.
    /// </summary>
    UNIT_BUILT = 104,
    BUILDING_BUILT_REMOTE = 105,
  }

  /// <summary>
  /// Status of a ServerEventInfo. STATUS_UNCKNOWN is 0, so a Status that is never assigned reads as
  /// unknown, because C# zero-initializes enum fields.
  /// </summary>
  public enum ServerEventStatus {
    STATUS_UNCKNOWN = 0,
    STATUS_NEW = 1,
    STATUS_MODIFIED = 2,
    STATUS_CANCELED =  3,
    STATUS_FINISHED =  4,
    STATUS_FAILED =  5,
    /// <summary>
    /// The short SES_ names reuse the values of NEW, FINISHED and FAILED. MODIFIED and CANCELED
    /// have no short form, and ToString on 1, 4 or 5 may return either spelling.
    /// </summary>
    SES_NEW = STATUS_NEW,
    SES_EXECUTED = STATUS_FINISHED,
    SES_FAILED = STATUS_FAILED,
  }

  #endregion
}
namespace SilentOrbit.ProtocolBuffers
{
  /// <summary>
  /// Protobuf wire types. Each field is preceded by a varint key holding (field number &lt;&lt; 3)
  /// | wire type, so the low three bits choose how the following value is read. Example:
  /// Quest.TimeToComplete = 15 is an int64 and goes as Varint, with key (15 &lt;&lt; 3) | 0 = 120.
  /// </summary>
  public enum Wire
  {
    /// <summary>
    /// Carries int32, int64, bool and enum fields. Under protobuf rules a negative int32 is
    /// sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    Varint = 0,
    /// <summary>
    /// Eight little-endian bytes, as used for double or fixed64. The table declares no field of
    /// either type.
    /// </summary>
    Fixed64 = 1,
    /// <summary>
    /// A varint byte count followed by that many bytes. Strings as UTF-8, byte arrays, nested
    /// messages and each element of a repeated message use it. Example:
    /// WorldMapRequest.VpCenterTile = 4 is written as key 34, then the encoded
    /// WorldMapCellAddress's length, then its bytes.
    /// </summary>
    LengthDelimited = 2,
    /// <summary>
    /// Four little-endian bytes, which is how float fields such as TroopInfo.GoldCoef are written.
    /// Values 3 and 4 are protobuf's group start and end markers, which have no member here.
    /// </summary>
    Fixed32 = 5
  }
}
