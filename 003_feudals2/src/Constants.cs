/*
 * Gathers the strings by which loupe windows and their child objects are found, the sprite names
 * that show a button or user icon as active or inactive, and one mission type code. The loupe and
 * assistant names are the same keys that ControlCollection.loadUI registers those windows under,
 * so changing one side alone breaks the lookup.
 */
namespace feudals2
{
    // Names of the loupe windows and of their children (as the other Loupe*Control files write them)
    public class Constants
    {
        public const string LOUPE_CLAN_CITY = "Loupe5";
        public const string LOUPE_CLAN_HALL = "Loupe7";
        public const string LOUPE_CLAN_CITY_MY = "Loupe8";
        public const string ASSISTANT_SMALL = "AssistantSmallWindow";
        public const string ASSISTANT_BIG = "AssistantBigWindow";
        /// <summary>
        /// These are child object names; ControlCollection.getControlChildByName returns the
        /// nearest match breadth-first. ATTACK and BUTTON_ATTACK are the same string, so both find
        /// the same object.
        /// </summary>
        public const string LABEL = "Label";
        public const string SPRITE = "Sprite";
        public const string LABEL_NAME = "CityName";
        public const string LABEL_USER = "UserName";
        public const string CLAN = "ClanName";
        public const string MARK = "Mark";
        public const string CITY_PROFILE = "CityProfile";
        public const string OWNER_PROFILE = "OwnerProfile";
        public const string MESSAGE = "WriteMessage";
        public const string REINFORCE = "Reinforce";
        public const string SEND_RES = "SendRes";
        public const string SEND_RES_FOOD = "SendResFood";
        public const string SEND_RES_TELEPORT = "Teleport";
        public const string SENDING_UNITS = "Scout";
        public const string ATTACK = "Attack";
        public const string BUTTON_INFO = "Info";
        public const string BUTTON_FOUND = "FoundCity";
        public const string BUTTON_IN = "InCity";
        public const string BUTTON_ATTACK = "Attack";
        public const string BUTTON_ROBBING = "Robbing";
        public const string BUTTON_DIG = "Dig";
        /// <summary>
        /// Sprite names to pass to ControlCollection.setControlImage to switch a button or user
        /// icon between its active and inactive look.
        /// </summary>
        public const string ACTIVE_SPRITE_NAME = "button_small_blue";
        public const string INACTIVE_SPRITE_NAME = "button_small_inactive";
        public const string ACTIVE_USER_SPRITE_NAME = "ic_user";
        public const string INACTIVE_USER_SPRITE_NAME = "ic_user_inactive";
        // GameState.attackType of a scouting mission (MissionInfo.TYPE_SCOUT)
        public const int FEUDAL_ACTION_SCOUTING = MissionInfo.TYPE_SCOUT;
    }
}
