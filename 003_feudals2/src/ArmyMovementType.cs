namespace feudals2
{
    public class ArmyMovementType
    {
        // GameState.attackType of a field capture (SendArmyUnitsControl: attackType == 6 -> FIELD_CAPTURE)
        public const int CAPTURE = 6;
    }
}
