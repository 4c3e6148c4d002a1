/*
 * Starts sending reinforcements to a city. It hides all controls, requests the city's info and,
 * for the three-argument constructor, the user's info, then opens the unit-selection step with
 * attack type 3 for that city.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenSendReinforceClick : IClick
    {
        private int cityId = -1;
        private int userId = -1;
        private bool needLoad = false;
        private IClick parentClick;

        public IOpenSendReinforceClick(IClick parentClick, int cityId)
        {
            this.parentClick = parentClick;
            this.cityId = cityId;
        }

        public IOpenSendReinforceClick(IClick parentClick, int cityId, int userId)
        {
            this.parentClick = parentClick;
            this.cityId = cityId;
            this.userId = userId;
            this.needLoad = true;
        }

        public void onClick()
        {
            ControlHelper.hideAllControls();

            PostHelper.getCityInfo(cityId);

            // needLoad is set only by the constructor that takes a user id.
            if (needLoad)
            {
                PostHelper.getUserInfo(userId);
            }

            var click = new IOpenSendArmyUnitsClick(parentClick, 3, cityId);
            click.onClick();
        }
    }
}
