using UnityEngine;

namespace feudals2
{
    class IChangeSendResScrollBar: IChangeScrollBar
    {
        SendResourcesControl cntrl;
        GameObject card;
        public IChangeSendResScrollBar(SendResourcesControl cntrl, GameObject card)
        {
            this.cntrl = cntrl;
            this.card = card;
        }
        public void onChange(UIProgressBar progressBar) 
        {
            this.cntrl.changeCount(card);
        }
    }
    public class IChangeTroopHospitalScrollBar : IChangeScrollBar
    {
        HospitalControl cntrl;
        public IChangeTroopHospitalScrollBar(HospitalControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            this.cntrl.updateSelectedTroops(progressBar.transform.parent.gameObject);
        }
    }
    public class IChangeTroopShopScrollBar: IChangeScrollBar
    {
        TroopShopControl cntrl;
        public IChangeTroopShopScrollBar(TroopShopControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            if (cntrl.selectedTroop != null)
            {
                cntrl.updateGrid();
            }
        }
    }
    public class IChangeUnitCountSendArmy : IChangeScrollBar
    {
        SendArmyUnitsControl cntrl;
        public IChangeUnitCountSendArmy(SendArmyUnitsControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            this.cntrl.updateSelectedTroops(progressBar.transform.parent.gameObject);
        }
    }
    public class IChangeUnitInfoScrollBar : IChangeScrollBar
    {
        UnitInfoControl cntrl;
        public IChangeUnitInfoScrollBar(UnitInfoControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            if (cntrl.troop != null)
            {
                cntrl.updateGrid();
            }
        }
    }
}
