namespace feudals2
{
    // Mission types of an army (GameState.attackType): 1 attack, 2 plunder, 3 reinforcement, 5 scout, 6 capture (SendArmyUnitsControl)
    public class MissionInfo
    {
        public const int ATTACK_TYPE_MILITARY = 1;
        public const int ATTACK_TYPE_PEACE = 2;
        public const int TYPE_ATTACK = 1;
        public const int TYPE_PLUNDER = 2;
        public const int TYPE_REINFORCEMENT = 3;
        public const int TYPE_SCOUT = 5;
        public const int CAMPAIGN_TYPE_CAPTURE = 6;
        // category of SendArmyBuffsControl opened after the army is chosen (SendArmyUnitsControl passes 3)
        public const int TARGET_TYPE_CITY = 3;
    }
}
