/*
 * Opens the unit-selection step for sending an army. onClick stores itself, the attack type and
 * the campaign flag in GameState and fixes the target city id there. It then shows the
 * SendArmyChooseUnits control.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenSendArmyUnitsClick : IClick
    {
        private int attackType = -1;
        private int cityId = -1;
        private IClick parentClick;
        private bool isForCampaign = false;

        public IOpenSendArmyUnitsClick(IClick parentClick, int attackType)
        {
            this.attackType = attackType;
            this.parentClick = parentClick;
        }

        public IOpenSendArmyUnitsClick(IClick parentClick, int attackType, int cityId)
        {
            this.attackType = attackType;
            this.parentClick = parentClick;
            this.cityId = cityId;
        }

        public IOpenSendArmyUnitsClick(bool isForCampaign, IClick parentClick, int attackType)
        {
            this.attackType = attackType;
            this.isForCampaign = isForCampaign;
            this.parentClick = parentClick;
        }

        public void onClick()
        {
            GameState.sendArmyTab2Click = this;
            GameState.attackType = attackType;
            GameState.isForCampaign = isForCampaign;

            // cityId stays -1 unless the constructor that takes a city id was used. In that case
            // the target falls back to GameState.targetCity, which must already be set, or reading
            // its id fails.
            if (cityId != -1) 
            {
                PostHelper.getCityInfo(cityId);
                GameState.cityIdForAttack = cityId;
            }
            else
            {
                GameState.cityIdForAttack = GameState.targetCity.id;
            }

            var cntrl = (SendArmyUnitsControl)ControlCollection.getInstance().getNamedControl("SendArmyChooseUnits");
            cntrl.show(this, parentClick);
        }
    }
}
