/*
 * Declares fields for a clan statistics panel: a header, a close button, resource labels, level
 * progress and a member count. The empty constructor assigns none of them, so each stays null.
 */
using UnityEngine;

namespace feudals2
{
    public class ClanStatisticControl : Control
    {
        GameObject header;
        GameObject closeButton;
        UILabel food;
        UILabel iron;
        UILabel stone;
        UILabel wood;
        UILabel silver;
        UILabel blood;
        UILabel crystal;
        UILabel countForNextLevel;
        UILabel timeForNextLevel;
        UILabel clanMemberCount;
        GameObject statusIcon;
        UIProgress progress;
        UILabel percent;
        UILabel statusBonusCount;

        public ClanStatisticControl()
        {
        }
    }
}
