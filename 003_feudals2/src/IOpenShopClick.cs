/*
 * Opens the ShopWindow control with a category and show type fixed at construction, handing over
 * itself and the parent click as the control's navigation context.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenShopClick : IClick
    {
        private int category = -1;
        private IClick parentClick;
        private int showType = -1;

        public IOpenShopClick(IClick parentClick, int category, int showType)
        {
            this.parentClick = parentClick;

            this.category = category;
            this.showType = showType;
        }

        public void onClick()
        {
            var cntrl = (ShopControl)ControlCollection.getInstance().getNamedControl("ShopWindow");
            cntrl.show(this, parentClick, category, showType);
        }
    }
}
