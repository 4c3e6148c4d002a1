/*
 * DataPack is the root of the static game data: a Version, one LocalizedStrings block, and one
 * list for each kind of game record, whose element types are declared in DataPackItems.cs.
 * LocalizedStrings carries its own Version and Locale plus a list of pairs, each an int Key and a
 * string Value. Most list properties expose only the get/set pair. Version, LocalizedStrings and
 * four of the lists also have has* checks, and those four lists add get* methods. The Builder sets
 * only Version; everything else is assigned through the property setters.
 */
using System.Collections.Generic;

namespace Com.synelix.proto
{
  // The static game data (ServerStaticDataLoader: base64 in the answer's "p"): DataPack and its strings.

  public class DataPack : Message<DataPack, DataPack.Builder>
  {
    /// <summary>
    /// This Version is separate from LocalizedStrings.Version, and nothing in this class relates
    /// the two.
    /// </summary>
    public int Version { get => G<int>(); set => S(value); }
    public LocalizedStrings LocalizedStrings { get => G<LocalizedStrings>(); set => S(value); }
    /// <summary>
    /// Several list property names differ from their element type: BuildingInfo holds InfoBuilding,
    /// UserReport holds InfoReport, BonusType holds InfoBonusType and TimersList holds TimerList.
    /// Search by element type when tracing where a kind of record is read.
    /// </summary>
    public List<TroopInfo> Troop { get => L<TroopInfo>(); set => S(value); }
    public List<CompanyPoints> CompanyPoints { get => L<CompanyPoints>(); set => S(value); }
    public List<CompanyRegions> CompanyRegions { get => L<CompanyRegions>(); set => S(value); }
    public List<InfoBuilding> BuildingInfo { get => L<InfoBuilding>(); set => S(value); }
    public List<Research> Researches { get => L<Research>(); set => S(value); }
    public List<Subscription> Subscriptions { get => L<Subscription>(); set => S(value); }
    public List<InfoPremiumItem> PremiumItems { get => L<InfoPremiumItem>(); set => S(value); }
    public List<ClanPost> ClanPost { get => L<ClanPost>(); set => S(value); }
    public List<Room> Rooms { get => L<Room>(); set => S(value); }
    public List<Science> Sciences { get => L<Science>(); set => S(value); }
    public List<UnionScience> UnionSciences { get => L<UnionScience>(); set => S(value); }
    public List<Achievement> Achievements { get => L<Achievement>(); set => S(value); }
    public List<RespectContract> RespectContract { get => L<RespectContract>(); set => S(value); }
    public List<TroopRestriction> TroopRestrictions { get => L<TroopRestriction>(); set => S(value); }
    public List<TroopUpgradeCost> TroopUpgradeCosts { get => L<TroopUpgradeCost>(); set => S(value); }
    public List<TroopUpgrade> TroopUpgrades { get => L<TroopUpgrade>(); set => S(value); }
    public List<InfoMercenary> Mercenaries { get => L<InfoMercenary>(); set => S(value); }
    public List<InfoPurchaseType> PurchaseTypes { get => L<InfoPurchaseType>(); set => S(value); }
    public List<FillWarehouse> FillWarehouses { get => L<FillWarehouse>(); set => S(value); }
    public List<CultureCityCount> CultureCityCounts { get => L<CultureCityCount>(); set => S(value); }
    public List<TimerList> TimersList { get => L<TimerList>(); set => S(value); }
    public List<InfoBonusType> BonusType { get => L<InfoBonusType>(); set => S(value); }
    public List<Condition> Conditions { get => L<Condition>(); set => S(value); }
    public List<InfoBuildingProductivity> BuildingProductivities { get => L<InfoBuildingProductivity>(); set => S(value); }
    public List<InfoBuildingRestriction> BuildingRestrictions { get => L<InfoBuildingRestriction>(); set => S(value); }
    public List<ResearchRestriction> ResearchRestrictions { get => L<ResearchRestriction>(); set => S(value); }
    public List<BuildingTypeResearch> BuildingTypeResearches { get => L<BuildingTypeResearch>(); set => S(value); }
    public List<SubscriptionBonus> SubscriptionBonuses { get => L<SubscriptionBonus>(); set => S(value); }
    public List<HeroReligiousStatic> HeroReligiousStatics { get => L<HeroReligiousStatic>(); set => S(value); }
    public List<InfoClanLevel> InfoClanLevels { get => L<InfoClanLevel>(); set => S(value); }
    public List<InfoRoomRestriction> InfoRoomRestrictions { get => L<InfoRoomRestriction>(); set => S(value); }
    public List<ScienceRestriction> ScienceRestrictions { get => L<ScienceRestriction>(); set => S(value); }
    /// <summary>
    /// UnionscienceRestrictions has a lower-case s, unlike its element type
    /// UnionScienceRestriction. Code that names this property must use this exact spelling.
    /// </summary>
    public List<UnionScienceRestriction> UnionscienceRestrictions { get => L<UnionScienceRestriction>(); set => S(value); }
    public List<ClanAchievement> ClanAchievementList { get => L<ClanAchievement>(); set => S(value); }
    public List<InfoAvatar> AvatarList { get => L<InfoAvatar>(); set => S(value); }
    public List<Quest> Quests { get => L<Quest>(); set => S(value); }
    public List<QuestCondition> QuestConditions { get => L<QuestCondition>(); set => S(value); }
    public List<QuestRestriction> QuestRestrictions { get => L<QuestRestriction>(); set => S(value); }
    public List<InfoReport> UserReport { get => L<InfoReport>(); set => S(value); }
    public List<PurchasePosition> PurchasePositions { get => L<PurchasePosition>(); set => S(value); }
    public List<Gem> Gems { get => L<Gem>(); set => S(value); }
    public List<ClanRangHelper> ClanRangHelper { get => L<ClanRangHelper>(); set => S(value); }
    public List<FieldsLocalizeIds> FieldsLocalizeIds { get => L<FieldsLocalizeIds>(); set => S(value); }
    /// <summary>
    /// Every has* method here is the same expression, H() with no arguments. Each get* method below
    /// makes the same L&lt;T&gt;() call as the list property with the same element type.
    /// </summary>
    public bool hasVersion() => H();
    public bool hasLocalizedStrings() => H();
    public bool hasPurchasePositions() => H();
    public List<PurchasePosition> getPurchasePositions() => L<PurchasePosition>();
    public bool hasGems() => H();
    public List<Gem> getGems() => L<Gem>();
    public bool hasClanRangHelper() => H();
    public List<ClanRangHelper> getClanRangHelper() => L<ClanRangHelper>();
    public bool hasFieldsLocalizeIds() => H();
    public List<FieldsLocalizeIds> getFieldsLocalizeIds() => L<FieldsLocalizeIds>();

    /// <summary>
    /// The builder exposes only setVersion. The lists and LocalizedStrings have no builder method,
    /// so they are set through the DataPack property setters.
    /// </summary>
    public class Builder : MessageBuilder<DataPack, Builder>
    {
      public Builder setVersion(int v) => Set(v);
    }
  }

  /// <summary>
  /// LocalizedStrings and LocalizedString derive from Message with a single type argument and
  /// declare no Builder, unlike DataPack. In the code shown, their values are set through the
  /// properties.
  /// </summary>
  public class LocalizedStrings : Message<LocalizedStrings>
  {
    public int Version { get => G<int>(); set => S(value); }
    public string Locale { get => G<string>(); set => S(value); }
    /// <summary>
    /// Text is a plain list of key/value entries. Nothing here sorts it or prevents two entries
    /// from sharing a Key, so any lookup by key has to decide how to treat duplicates.
    /// </summary>
    public List<LocalizedString> Text { get => L<LocalizedString>(); set => S(value); }
  }

  public class LocalizedString : Message<LocalizedString>
  {
    /// <summary>
    /// Key is an int, and Value is the string stored for it within the enclosing LocalizedStrings
    /// block and its Locale.
    /// </summary>
    public int Key { get => G<int>(); set => S(value); }
    public string Value { get => G<string>(); set => S(value); }
  }
}
