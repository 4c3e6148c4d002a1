/*
 * Declares the element types of the DataPack lists, one class for each kind of static game record,
 * such as troops, buildings, rooms, sciences, quests and purchase positions. Every property reads
 * through G with its own type as the type argument, or through L for nested lists, and writes
 * through S. No class here declares a Builder. Records refer to each other only through int fields
 * such as TroopId, BuildingId, ScienceId or QuestId, and nothing in these classes checks that a
 * referenced id exists. Only Gem and ClanRangHelper add get* methods, and only TroopInfo adds a
 * has* check.
 */
using System.Collections.Generic;

namespace Com.synelix.proto
{
  // The elements of the DataPack lists, each read by the model class of the same job (TroopInfo.cs, room.cs, ...).

  public class TroopInfo : Message<TroopInfo>
  {
    /// <summary>
    /// TroopInfo mixes int, float and bool fields. The three defence values are separate ints
    /// rather than a list, so each one is read by its own name.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    /// <summary>
    /// Name is an int, not a string, as are Description2 and the Name fields of most records below.
    /// Description2Param1 is the only string paired with one of them here.
    /// </summary>
    public int Name { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int Attack { get => G<int>(); set => S(value); }
    public int DefenceInf { get => G<int>(); set => S(value); }
    public int DefenceCav { get => G<int>(); set => S(value); }
    public int DefenceRan { get => G<int>(); set => S(value); }
    public int Speed { get => G<int>(); set => S(value); }
    public int Upkeep { get => G<int>(); set => S(value); }
    public int Description2 { get => G<int>(); set => S(value); }
    public string Description2Param1 { get => G<string>(); set => S(value); }
    public int ProductivityType { get => G<int>(); set => S(value); }
    /// <summary>
    /// ProductivityAmount and GoldCoef are this record's float fields, while the five costs are
    /// ints. In C#, an expression such as CostWood * GoldCoef is therefore computed as float: for
    /// example, 100 * 1.5f gives 150f.
    /// </summary>
    public float ProductivityAmount { get => G<float>(); set => S(value); }
    public int CostWood { get => G<int>(); set => S(value); }
    public int CostStone { get => G<int>(); set => S(value); }
    public int CostIron { get => G<int>(); set => S(value); }
    public int CostFood { get => G<int>(); set => S(value); }
    public int CostSilver { get => G<int>(); set => S(value); }
    public int Capacity { get => G<int>(); set => S(value); }
    public int Destruction { get => G<int>(); set => S(value); }
    /// <summary>
    /// MoneyOnly, IsZombie and IsTrap are independent bools, and nothing here stops more than one
    /// of them from being true.
    /// </summary>
    public bool MoneyOnly { get => G<bool>(); set => S(value); }
    public bool IsZombie { get => G<bool>(); set => S(value); }
    public bool IsTrap { get => G<bool>(); set => S(value); }
    public float GoldCoef { get => G<float>(); set => S(value); }
    /// <summary>
    /// hasImage is the only has* method among these item classes. Like the DataPack ones, it calls
    /// H() with no argument.
    /// </summary>
    public bool hasImage() => H();
  }

  public class CompanyPoints : Message<CompanyPoints>
  {
    /// <summary>
    /// PosX and PosY are int coordinates. MinTime and MaxTime are plain ints, and nothing here
    /// checks that MinTime does not exceed MaxTime.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    /// <summary>
    /// DeffencerName is written exactly this way here and in InfoReport, so code that names it must
    /// match.
    /// </summary>
    public int DeffencerName { get => G<int>(); set => S(value); }
    /// <summary>
    /// Region is an int. Nothing here ties it to the Id of a CompanyRegions record, which carries
    /// only an Id and a Name.
    /// </summary>
    public int Region { get => G<int>(); set => S(value); }
    /// <summary>
    /// PvpProbability is a float, and no range is enforced on it here.
    /// </summary>
    public float PvpProbability { get => G<float>(); set => S(value); }
    public int PosX { get => G<int>(); set => S(value); }
    public int PosY { get => G<int>(); set => S(value); }
    public string Avatar { get => G<string>(); set => S(value); }
    public int MinTime { get => G<int>(); set => S(value); }
    public int MaxTime { get => G<int>(); set => S(value); }
    public int PremiumAward { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
  }

  public class CompanyRegions : Message<CompanyRegions>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
  }

  public class InfoBuilding : Message<InfoBuilding>
  {
    /// <summary>
    /// BuildingId, Level and BuildingType are three separate ints. This class does not fix which of
    /// them identifies a record.
    /// </summary>
    public int BuildingId { get => G<int>(); set => S(value); }
    /// <summary>
    /// BinName is a string kept beside the int Name field.
    /// </summary>
    public string BinName { get => G<string>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int BuildingType { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int BriefDescription { get => G<int>(); set => S(value); }
    public int FullDescription { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int CostWood { get => G<int>(); set => S(value); }
    public int CostStone { get => G<int>(); set => S(value); }
    public int CostIron { get => G<int>(); set => S(value); }
    public int CostFood { get => G<int>(); set => S(value); }
    public int CostSilver { get => G<int>(); set => S(value); }
    /// <summary>
    /// Besides the four resource costs and silver, this record has CostGold, which TroopInfo lacks.
    /// </summary>
    public int CostGold { get => G<int>(); set => S(value); }
    public float ProductivityAmount { get => G<float>(); set => S(value); }
    public int Upkeep { get => G<int>(); set => S(value); }
    public bool ForCitadel { get => G<bool>(); set => S(value); }
    public int LocationType { get => G<int>(); set => S(value); }
    public bool IsReligious { get => G<bool>(); set => S(value); }
    public int CapitalType { get => G<int>(); set => S(value); }
    public int SortType { get => G<int>(); set => S(value); }
    public float Specific { get => G<float>(); set => S(value); }
    public float Specific2 { get => G<float>(); set => S(value); }
    /// <summary>
    /// Gems is a nested list of InfoBuildingGem, read through L like the DataPack lists, so each
    /// building record carries its own list of gem type and amount pairs.
    /// </summary>
    public List<InfoBuildingGem> Gems { get => L<InfoBuildingGem>(); set => S(value); }
  }

  public class InfoBuildingGem : Message<InfoBuildingGem>
  {
    public int GemType { get => G<int>(); set => S(value); }
    public int Amount { get => G<int>(); set => S(value); }
  }

  public class InfoBuildingRestriction : Message<InfoBuildingRestriction>
  {
    /// <summary>
    /// RestrictionType is stored next to two int slots, Value and Value2. This class does not
    /// interpret any of them.
    /// </summary>
    public int BuildingId { get => G<int>(); set => S(value); }
    public int RestrictionType { get => G<int>(); set => S(value); }
    public int Value { get => G<int>(); set => S(value); }
    public int Value2 { get => G<int>(); set => S(value); }
  }

  public class InfoBuildingProductivity : Message<InfoBuildingProductivity>
  {
    /// <summary>
    /// ProductivityType and EffectType are ints and Amount is a float, all keyed by BuildingId.
    /// Nothing here makes BuildingId unique, so several rows may share one.
    /// </summary>
    public int BuildingId { get => G<int>(); set => S(value); }
    public int ProductivityType { get => G<int>(); set => S(value); }
    public int EffectType { get => G<int>(); set => S(value); }
    public float Amount { get => G<float>(); set => S(value); }
  }

  public class BuildingTypeResearch : Message<BuildingTypeResearch>
  {
    /// <summary>
    /// A plain pair linking a BuildingType int to a ResearchId int, with no checks.
    /// </summary>
    public int BuildingType { get => G<int>(); set => S(value); }
    public int ResearchId { get => G<int>(); set => S(value); }
  }

  public class Research : Message<Research>
  {
    /// <summary>
    /// Type and Data are two ints stored side by side, the same pair shape as in Condition and
    /// QuestRestriction below.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Data { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    /// <summary>
    /// A string DescriptionParam1 sits beside the int Description. The same pattern recurs in
    /// Subscription, Room, Science, UnionScience, ClanAchievement, FillWarehouse and TimerList.
    /// </summary>
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
  }

  public class ResearchRestriction : Message<ResearchRestriction>
  {
    /// <summary>
    /// Associates a ResearchId with a BuildingLevel and a BuildingType, all ints. How a caller
    /// compares them is not defined here.
    /// </summary>
    public int ResearchId { get => G<int>(); set => S(value); }
    public int BuildingLevel { get => G<int>(); set => S(value); }
    public int BuildingType { get => G<int>(); set => S(value); }
  }

  public class Subscription : Message<Subscription>
  {
    /// <summary>
    /// Cost, Length and Type are ints.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int Cost { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    public int Length { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    /// <summary>
    /// CanBuy is a bool here, but InfoPremiumItem.CanBuy is an int, so moving a value between the
    /// two needs a conversion such as CanBuy != 0.
    /// </summary>
    public bool CanBuy { get => G<bool>(); set => S(value); }
    /// <summary>
    /// MarketingType is also an int field in InfoMercenary and FillWarehouse.
    /// </summary>
    public int MarketingType { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
  }

  public class SubscriptionBonus : Message<SubscriptionBonus>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// Attaches an int BonusType and a float BonusAmount to a SubscriptionId. Nothing makes
    /// SubscriptionId unique, so one subscription can have several rows.
    /// </summary>
    public int SubscriptionId { get => G<int>(); set => S(value); }
    public int BonusType { get => G<int>(); set => S(value); }
    public float BonusAmount { get => G<float>(); set => S(value); }
  }

  public class InfoPremiumItem : Message<InfoPremiumItem>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    /// <summary>
    /// Code and Code2 are two string fields, separate from the int Name.
    /// </summary>
    public string Code { get => G<string>(); set => S(value); }
    public string Code2 { get => G<string>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int Cost { get => G<int>(); set => S(value); }
    public int CostRespect { get => G<int>(); set => S(value); }
    public string Icon { get => G<string>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    /// <summary>
    /// CanBuy is an int, as are the five Premium* counts and SendArmyBonuses that follow it, so a
    /// true/false test on CanBuy needs a comparison such as CanBuy != 0.
    /// </summary>
    public int CanBuy { get => G<int>(); set => S(value); }
    public int PremiumAccelerations { get => G<int>(); set => S(value); }
    public int PremiumBest { get => G<int>(); set => S(value); }
    public int PremiumBonuses { get => G<int>(); set => S(value); }
    public int PremiumMercenaries { get => G<int>(); set => S(value); }
    public int PremiumResources { get => G<int>(); set => S(value); }
    public int SendArmyBonuses { get => G<int>(); set => S(value); }
    /// <summary>
    /// Awards is a nested list. Each InfoPremiumAward holds a string AwardItemType, an int Id and
    /// an int Count.
    /// </summary>
    public List<InfoPremiumAward> Awards { get => L<InfoPremiumAward>(); set => S(value); }
  }

  public class InfoPremiumAward : Message<InfoPremiumAward>
  {
    /// <summary>
    /// AwardItemType is a string, unlike the int Type fields of the other records, so matching on
    /// it is a string comparison.
    /// </summary>
    public string AwardItemType { get => G<string>(); set => S(value); }
    public int Id { get => G<int>(); set => S(value); }
    public int Count { get => G<int>(); set => S(value); }
  }

  public class ClanPost : Message<ClanPost>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    /// <summary>
    /// Rang and ObjectType are ints. Rang is also the field name used in ClanRangHelper below.
    /// </summary>
    public int Rang { get => G<int>(); set => S(value); }
    public int ObjectType { get => G<int>(); set => S(value); }
  }

  public class Room : Message<Room>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    /// <summary>
    /// Room declares its costs in the order wood, iron, food, stone, silver, gold. TroopInfo and
    /// InfoBuilding use wood, stone, iron, food, silver, so copying costs between records must go
    /// by name, not by position.
    /// </summary>
    public int CostWood { get => G<int>(); set => S(value); }
    public int CostIron { get => G<int>(); set => S(value); }
    public int CostFood { get => G<int>(); set => S(value); }
    public int CostStone { get => G<int>(); set => S(value); }
    public int CostSilver { get => G<int>(); set => S(value); }
    public int CostGold { get => G<int>(); set => S(value); }
    public float ProductivityAmount { get => G<float>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    public int DescriptionAdd { get => G<int>(); set => S(value); }
    /// <summary>
    /// Bonuses is a single float, not a list.
    /// </summary>
    public float Bonuses { get => G<float>(); set => S(value); }
    public int Rating { get => G<int>(); set => S(value); }
    /// <summary>
    /// BinName also appears on InfoBuilding.
    /// </summary>
    public string BinName { get => G<string>(); set => S(value); }
  }

  public class InfoRoomRestriction : Message<InfoRoomRestriction>
  {
    /// <summary>
    /// Has its own Id as well as RoomId, so several restriction rows can point at the same room.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int RoomId { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Value { get => G<int>(); set => S(value); }
  }

  public class Science : Message<Science>
  {
    /// <summary>
    /// Science carries two description pairs, Description with DescriptionParam1 and Description2
    /// with Description2Param1. GroupType, UniversityLevel and PositionInTree are further ints with
    /// no range checks.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int CostWood { get => G<int>(); set => S(value); }
    public int CostIron { get => G<int>(); set => S(value); }
    public int CostFood { get => G<int>(); set => S(value); }
    public int CostStone { get => G<int>(); set => S(value); }
    public int CostGold { get => G<int>(); set => S(value); }
    public int CostSilver { get => G<int>(); set => S(value); }
    public float ProductivityAmount { get => G<float>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    public int Description2 { get => G<int>(); set => S(value); }
    public string Description2Param1 { get => G<string>(); set => S(value); }
    public int GroupType { get => G<int>(); set => S(value); }
    public int UniversityLevel { get => G<int>(); set => S(value); }
    public int PositionInTree { get => G<int>(); set => S(value); }
  }

  public class ScienceRestriction : Message<ScienceRestriction>
  {
    /// <summary>
    /// NeedScienceId and NeedBuildingId sit next to RestrictionType, Value, ValueType and
    /// ValueLevel, all ints. This class does not say which of them apply for a given
    /// RestrictionType.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int ScienceId { get => G<int>(); set => S(value); }
    public int RestrictionType { get => G<int>(); set => S(value); }
    public int Value { get => G<int>(); set => S(value); }
    public int ValueType { get => G<int>(); set => S(value); }
    public int ValueLevel { get => G<int>(); set => S(value); }
    public int NeedScienceId { get => G<int>(); set => S(value); }
    public int NeedBuildingId { get => G<int>(); set => S(value); }
  }

  public class UnionScience : Message<UnionScience>
  {
    /// <summary>
    /// Passive is an int rather than a bool. ActivateAmount is a float, while CooldownAmount is an
    /// int.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int Passive { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int CostWood { get => G<int>(); set => S(value); }
    public int CostIron { get => G<int>(); set => S(value); }
    public int CostFood { get => G<int>(); set => S(value); }
    public int CostStone { get => G<int>(); set => S(value); }
    public int CostSilver { get => G<int>(); set => S(value); }
    public float ProductivityAmount { get => G<float>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    public int Description2 { get => G<int>(); set => S(value); }
    public int ActivateEssence { get => G<int>(); set => S(value); }
    public float ActivateAmount { get => G<float>(); set => S(value); }
    public int CooldownAmount { get => G<int>(); set => S(value); }
    /// <summary>
    /// The grouping field here is GroupId, whereas Science and Achievement name theirs GroupType.
    /// </summary>
    public int GroupId { get => G<int>(); set => S(value); }
  }

  public class UnionScienceRestriction : Message<UnionScienceRestriction>
  {
    /// <summary>
    /// Has the same shape as ScienceRestriction minus NeedBuildingId. The lower-case s in
    /// UnionscienceId and NeedUnionscienceId must be kept when naming these properties.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int UnionscienceId { get => G<int>(); set => S(value); }
    public int RestrictionType { get => G<int>(); set => S(value); }
    public int Value { get => G<int>(); set => S(value); }
    public int ValueType { get => G<int>(); set => S(value); }
    public int ValueLevel { get => G<int>(); set => S(value); }
    public int NeedUnionscienceId { get => G<int>(); set => S(value); }
  }

  public class Achievement : Message<Achievement>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// The type field here is AcType, named differently from ClanAchievement.Type.
    /// </summary>
    public int AcType { get => G<int>(); set => S(value); }
    public int GroupType { get => G<int>(); set => S(value); }
    public int Condition { get => G<int>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    /// <summary>
    /// IntAltDescription is an int kept beside Description, both here and in ClanAchievement.
    /// </summary>
    public int IntAltDescription { get => G<int>(); set => S(value); }
    public int Points { get => G<int>(); set => S(value); }
    public int T2 { get => G<int>(); set => S(value); }
    public string B2 { get => G<string>(); set => S(value); }
    public string IconName { get => G<string>(); set => S(value); }
  }

  public class ClanAchievement : Message<ClanAchievement>
  {
    /// <summary>
    /// Compared with Achievement, this record adds DescriptionParam1 and has no Points, GroupType
    /// or T2 fields.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Condition { get => G<int>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    public int IntAltDescription { get => G<int>(); set => S(value); }
    public string IconName { get => G<string>(); set => S(value); }
  }

  public class RespectContract : Message<RespectContract>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    /// <summary>
    /// TimeCost is an int and RespectValue is a float.
    /// </summary>
    public int TimeCost { get => G<int>(); set => S(value); }
    public float RespectValue { get => G<float>(); set => S(value); }
  }

  public class TroopRestriction : Message<TroopRestriction>
  {
    /// <summary>
    /// TroopRestriction, TroopUpgrade, TroopUpgradeCost and InfoMercenary all point at troops
    /// through an int TroopId. TroopRestriction has no Id of its own, so two rows with the same
    /// TroopId and Type differ only in Value.
    /// </summary>
    public int TroopId { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Value { get => G<int>(); set => S(value); }
  }

  public class TroopUpgrade : Message<TroopUpgrade>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int TroopId { get => G<int>(); set => S(value); }
    /// <summary>
    /// UpgradeType and UpgradeLevel are stored with TroopId beside a float Bonus. Nothing here
    /// makes that combination unique.
    /// </summary>
    public int UpgradeType { get => G<int>(); set => S(value); }
    public int UpgradeLevel { get => G<int>(); set => S(value); }
    public float Bonus { get => G<float>(); set => S(value); }
  }

  public class TroopUpgradeCost : Message<TroopUpgradeCost>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int TroopId { get => G<int>(); set => S(value); }
    /// <summary>
    /// Costs are given per TroopId and Level in the same order as in TroopInfo, with no gold cost.
    /// </summary>
    public int Level { get => G<int>(); set => S(value); }
    public int CostWood { get => G<int>(); set => S(value); }
    public int CostStone { get => G<int>(); set => S(value); }
    public int CostIron { get => G<int>(); set => S(value); }
    public int CostFood { get => G<int>(); set => S(value); }
    public int CostSilver { get => G<int>(); set => S(value); }
    public float ProductivityAmount { get => G<float>(); set => S(value); }
  }

  public class InfoMercenary : Message<InfoMercenary>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int TroopId { get => G<int>(); set => S(value); }
    public int MarketingType { get => G<int>(); set => S(value); }
    public int Cost { get => G<int>(); set => S(value); }
    public int ProductionTime { get => G<int>(); set => S(value); }
    /// <summary>
    /// Amount and AmountMax are separate ints, and nothing here keeps Amount at or below AmountMax.
    /// </summary>
    public int Amount { get => G<int>(); set => S(value); }
    public int AmountMax { get => G<int>(); set => S(value); }
  }

  public class InfoPurchaseType : Message<InfoPurchaseType>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Cost { get => G<int>(); set => S(value); }
  }

  public class FillWarehouse : Message<FillWarehouse>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    /// <summary>
    /// Procent is an int. In C#, dividing it by an int truncates: for example, 50 / 100 is 0.
    /// Convert to float first wherever a fraction is needed, as in 50 / 100f, which is 0.5.
    /// </summary>
    public int Procent { get => G<int>(); set => S(value); }
    public int Cost { get => G<int>(); set => S(value); }
    public int MarketingType { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
  }

  public class CultureCityCount : Message<CultureCityCount>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// Pairs an Id with an int CulturePoints value.
    /// </summary>
    public int CulturePoints { get => G<int>(); set => S(value); }
  }

  public class TimerList : Message<TimerList>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    public string DescriptionParam1 { get => G<string>(); set => S(value); }
    /// <summary>
    /// Amount and Cost are ints, and Image is a string.
    /// </summary>
    public int Amount { get => G<int>(); set => S(value); }
    public int Cost { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
  }

  public class InfoBonusType : Message<InfoBonusType>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    /// <summary>
    /// DescriptionPercents is a second int beside Description. Image and Subimage are two separate
    /// strings.
    /// </summary>
    public int DescriptionPercents { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public string Subimage { get => G<string>(); set => S(value); }
  }

  public class Condition : Message<Condition>
  {
    /// <summary>
    /// The same Id, Type, Data shape as QuestRestriction without a QuestId. QuestCondition refers
    /// to these rows through ConditionId.
    /// </summary>
    public int Id { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Data { get => G<int>(); set => S(value); }
  }

  public class HeroReligiousStatic : Message<HeroReligiousStatic>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public int HeroClass { get => G<int>(); set => S(value); }
    public int Level { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    /// <summary>
    /// CostJson, CityBonusesJson and ArmyBonusesJson are plain strings. Nothing in this class
    /// parses them, so any reader must parse the text itself.
    /// </summary>
    public string CostJson { get => G<string>(); set => S(value); }
    public string CityBonusesJson { get => G<string>(); set => S(value); }
    public string ArmyBonusesJson { get => G<string>(); set => S(value); }
    public float ProductivityAmount { get => G<float>(); set => S(value); }
    public int Speed { get => G<int>(); set => S(value); }
    public int Upkeep { get => G<int>(); set => S(value); }
    public int HealthMax { get => G<int>(); set => S(value); }
  }

  public class InfoClanLevel : Message<InfoClanLevel>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// UserCount, ClanPoints and Speed are ints stored for each Id.
    /// </summary>
    public int UserCount { get => G<int>(); set => S(value); }
    public int ClanPoints { get => G<int>(); set => S(value); }
    public int Speed { get => G<int>(); set => S(value); }
  }

  public class InfoAvatar : Message<InfoAvatar>
  {
    public int Id { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
  }

  public class Quest : Message<Quest>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// Quest has three int text fields, Name, Task and Content, each paired with a string Param1
    /// field.
    /// </summary>
    public int Name { get => G<int>(); set => S(value); }
    public string NameParam1 { get => G<string>(); set => S(value); }
    public int Task { get => G<int>(); set => S(value); }
    public string TaskParam1 { get => G<string>(); set => S(value); }
    public int Content { get => G<int>(); set => S(value); }
    public string ContentParam1 { get => G<string>(); set => S(value); }
    public int GainWood { get => G<int>(); set => S(value); }
    public int GainIron { get => G<int>(); set => S(value); }
    public int GainFood { get => G<int>(); set => S(value); }
    public int GainStone { get => G<int>(); set => S(value); }
    /// <summary>
    /// GainMoney is separate from GainSilver. The six gain fields are all ints.
    /// </summary>
    public int GainMoney { get => G<int>(); set => S(value); }
    public int GainSilver { get => G<int>(); set => S(value); }
    public int QuestTypeId { get => G<int>(); set => S(value); }
    /// <summary>
    /// TimeToComplete is a long, as is InfoReport.Time. Assigning it to an int needs an explicit
    /// cast, and values above 2147483647 would not survive that cast.
    /// </summary>
    public long TimeToComplete { get => G<long>(); set => S(value); }
    public int Priority { get => G<int>(); set => S(value); }
    public string IconImage { get => G<string>(); set => S(value); }
  }

  public class QuestCondition : Message<QuestCondition>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// A link row from QuestId to ConditionId with its own Id, so one quest can list several
    /// conditions.
    /// </summary>
    public int QuestId { get => G<int>(); set => S(value); }
    public int ConditionId { get => G<int>(); set => S(value); }
  }

  public class QuestRestriction : Message<QuestRestriction>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// Stores a Type and Data int pair for each QuestId.
    /// </summary>
    public int QuestId { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public int Data { get => G<int>(); set => S(value); }
  }

  public class InfoReport : Message<InfoReport>
  {
    /// <summary>
    /// The key field is ReportId rather than Id. Unlike most records, this one carries string
    /// names, Message and Data, a long Time, and two bools, Unread and Winner.
    /// </summary>
    public int ReportId { get => G<int>(); set => S(value); }
    public int Type { get => G<int>(); set => S(value); }
    public long Time { get => G<long>(); set => S(value); }
    public bool Unread { get => G<bool>(); set => S(value); }
    public bool Winner { get => G<bool>(); set => S(value); }
    public string AttackerName { get => G<string>(); set => S(value); }
    public string DeffencerName { get => G<string>(); set => S(value); }
    public string Message { get => G<string>(); set => S(value); }
    public string Data { get => G<string>(); set => S(value); }
    /// <summary>
    /// CompanyPoint is a single int, separate from the CompanyPoints list in DataPack.
    /// </summary>
    public int CompanyPoint { get => G<int>(); set => S(value); }
  }

  public class PurchasePosition : Message<PurchasePosition>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// Market uses the same PurchaseMarket type as GetMarketSKUsDetail. SkuName and MarketSkuName
    /// are two separate strings.
    /// </summary>
    public PurchaseMarket Market { get => G<PurchaseMarket>(); set => S(value); }
    public string SkuName { get => G<string>(); set => S(value); }
    public string MarketSkuName { get => G<string>(); set => S(value); }
    /// <summary>
    /// SkuBaseQuantity and SkuAddQuantity are stored as two ints, and this class keeps no combined
    /// value.
    /// </summary>
    public int SkuBaseQuantity { get => G<int>(); set => S(value); }
    public int SkuAddQuantity { get => G<int>(); set => S(value); }
    public string SkuRibbon { get => G<string>(); set => S(value); }
    /// <summary>
    /// Prices come as a float pair, SkuOldPrice and SkuNewPrice, and as an int pair,
    /// SkuOldCrystalPrice and SkuNewCrystalPrice, so the kind of price decides the numeric type.
    /// </summary>
    public float SkuOldPrice { get => G<float>(); set => S(value); }
    public float SkuNewPrice { get => G<float>(); set => S(value); }
    public int SkuPremiumItemId { get => G<int>(); set => S(value); }
    public int SkuOldCrystalPrice { get => G<int>(); set => S(value); }
    public int SkuNewCrystalPrice { get => G<int>(); set => S(value); }
  }

  public class Gem : Message<Gem>
  {
    public int Id { get => G<int>(); set => S(value); }
    public int Name { get => G<int>(); set => S(value); }
    public string Image { get => G<string>(); set => S(value); }
    public int Description { get => G<int>(); set => S(value); }
    /// <summary>
    /// Probability is a float, and no range is enforced on it here.
    /// </summary>
    public float Probability { get => G<float>(); set => S(value); }
    /// <summary>
    /// Each get* method makes the same G call, with the same type argument, as the property of the
    /// same stem above, and adds no other logic.
    /// </summary>
    public int getId() => G<int>();
    public int getName() => G<int>();
    public string getImage() => G<string>();
    public int getDescription() => G<int>();
    public float getProbability() => G<float>();
  }

  public class ClanRangHelper : Message<ClanRangHelper>
  {
    public int Rang { get => G<int>(); set => S(value); }
    public int HelpCount { get => G<int>(); set => S(value); }
    /// <summary>
    /// getRang and getHelpCount repeat the G&lt;int&gt;() call of the Rang and HelpCount
    /// properties.
    /// </summary>
    public int getRang() => G<int>();
    public int getHelpCount() => G<int>();
  }

  public class FieldsLocalizeIds : Message<FieldsLocalizeIds>
  {
    public int Id { get => G<int>(); set => S(value); }
    /// <summary>
    /// Both fields are ints: an Id and a NameId.
    /// </summary>
    public int NameId { get => G<int>(); set => S(value); }
  }
}
