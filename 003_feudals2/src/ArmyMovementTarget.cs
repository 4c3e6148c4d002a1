namespace feudals2
{
    // Target of an army movement, as the server reports it in notification params (same numbers as GameState.attackType)
    public enum ArmyMovementTarget
    {
        ARMYMOVEMENT_TARGET_ATTACK = 1,
        ARMYMOVEMENT_TARGET_INVADE = 2,
        ARMYMOVEMENT_TARGET_SCOUT = 5,
        ARMYMOVEMENT_TARGET_CAPTURE_MINE = 6,
        ARMYMOVEMENT_TARGET_CLAIM_MINE = 7
    }
}
