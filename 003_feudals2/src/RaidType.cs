namespace feudals2
{
    // Campaign report types that open ReportCampaignControl, which shows them as ReportType ATTACK(2), PLUNDER_ATTACK(9), DEFENCE_WIN(10)
    public enum RaidType
    {
        RAID_MONOPOLY = 2,
        RAID_NOT_RESPEKT_PLANNED = 9,
        RAID_MONOPOLY_PLANNED = 10
    }
}
