/*
 * Opens troop upgrades in the UnitUpgrade control, but only when the current city has a building
 * of type 27. Without one it shows a small assistant alert whose OK button closes that alert.
 * Otherwise the viewport is hidden before the control is shown.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenTroopUpgradeWindowClick : IClick
    {
        /// <summary>
        /// header defaults to 1, and the two-argument constructor sets the same value again.
        /// </summary>
        private int header = 1;
        private IClick parentClick;
        private int showType;

        public IOpenTroopUpgradeWindowClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
            this.header = 1;
        }

        public IOpenTroopUpgradeWindowClick(IClick parentClick, int header, int showType)
        {
            this.parentClick = parentClick;
            this.header = header;
            this.showType = showType;
        }

        public void onClick()
        {
            var building = CommonHelper.getCityBuildingByType(27);

            if (building == null)
            {
				var alert = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				var click = new IOpenAssistantSmallClick(TextConstants.NEED_BUILD_WAR_ACADEMY(),
                    TextConstants.OK(),
                    new ICloseClick(alert, false));
                click.onClick();
            }
            else
            {
                ControlHelper.hideViewPort();

                var cntrl = (UnitUpgradeControl) ControlCollection.getInstance().getNamedControl("UnitUpgrade");
                cntrl.show(this, parentClick, header, showType);
            }
        }
    }
}
