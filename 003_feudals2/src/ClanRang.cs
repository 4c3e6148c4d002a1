namespace feudals2
{
    // Clan rank of a member (ClanListControl/PublicPurseControl: rang 10 = the leader)
    public enum ClanRang
    {
        CLAN_LEADER = 10
    }
}
