/*
 * Drives the attack-type step of sending an army. A click built with a city id loads the current
 * user's city list. It takes the target city from that list, or requests the city's info if the id
 * is not in it. It then records the target, city id and clan-hall flag in GameState and shows the
 * SendArmyAttackType control. A click built with a nonzero attack type only switches the
 * SendArmyAttackType control to that type.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenSendArmyTypeClick : IClick
    {
        private int cityId;
        private bool isClanHall;

        private int attackType;
        private IClick parentClick;

        public IOpenSendArmyTypeClick(IClick parentClick, int cityId)
        {
            this.cityId = cityId;
            this.isClanHall = false;
            this.parentClick = parentClick;
        }

        public IOpenSendArmyTypeClick(int cityId, bool isClanHall)
        {
            this.parentClick = parentClick;
            this.cityId = cityId;
            this.isClanHall = isClanHall;
        }

        public IOpenSendArmyTypeClick(int attackType)
        {
            this.attackType = attackType;
        }

        public void onClick()
        {
            var cntrl = (SendArmyTypeControl)ControlCollection.getInstance().getNamedControl("SendArmyAttackType");
            // Both city-based constructors leave attackType at 0, so they take this branch. The
            // single-argument constructor reaches the else branch for any nonzero value.
            if (attackType == 0)
            {
                PostHelper.getCityList(GameState.currentUser.id);

                if (!GameState.currentUser.cityList.ContainsKey(cityId))
                {
                    PostHelper.getCityInfo(cityId);
                }
                else
                {
                    GameState.targetCity = GameState.currentUser.cityList[cityId];
                    GameState.targetUser = GameState.currentUser;
                }

                GameState.sendArmyTab1Click = this;
                GameState.cityIdForAttack = cityId;
                GameState.attackOnClanHall = isClanHall;
                cntrl.show(this, parentClick, isClanHall);
            }
            else
            {
                cntrl.changeAttackType(attackType);
            }
        }
    }
}
