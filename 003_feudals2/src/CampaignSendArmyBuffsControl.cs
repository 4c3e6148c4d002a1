namespace feudals2
{
    public class CampaignSendArmyBuffsControl
    {
        // GameState.attackType of a campaign attack (MissionInfo.TYPE_ATTACK)
        public const int SEND_ARMY_ATTACK = MissionInfo.TYPE_ATTACK;
    }
}
