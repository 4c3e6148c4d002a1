/*
 * Sets up the army menu panel, whose five entries open the troop purchase, upgrade, queue,
 * reinforcement and army movement windows. The constructor finds the panel, the shared header and
 * the entry objects by name once. show sets the header title, runs the base show and then update,
 * which binds every entry's click handler.
 */
using UnityEngine;
namespace feudals2
{
    class ArmyCategory : AnimatedControlWithHeader
    {
        private UILabel title;
        private GameObject troopBuy;  
        private GameObject troopUpgrade; 
        private GameObject troopQueue;   
        private GameObject reinforce;
        private GameObject armyMovement;  

        public ArmyCategory(){
            // Named objects are looked up once here. The header is the shared "Header1" object, so
            // show has to rewrite its title each time this panel opens.
            cntrl = ControlCollection.getInstance().getNamedGO("ArmyCategory");
            header = ControlCollection.getInstance().getNamedGO("Header1");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();

            troopBuy = getChildByName("UnitBuy");
            troopUpgrade = getChildByName("Upgrade");
            troopQueue = getChildByName("TroopQueue");
            reinforce = getChildByName("Reinforce");
            armyMovement = getChildByName("ArmyMovement");
        }

        public override void show(IClick myClick, IClick parentClick)
        {
            ControlHelper.hideViewPort();
            title.text = TextConstants.ARMIES();
            base.show(myClick, parentClick);
            // update runs after base.show because the handlers it creates capture myClick, which
            // is passed to base.show just before.
            update();
        }
        public override void update(){
            // Every call rebinds the back/close button and all five entries with fresh handler
            // objects, so the entries always use the current myClick.
            ControlHelper.selectBackCloseButton(header, this);
            ControlCollection.setOnClick(troopBuy, new IOpenTroopBuyWindowClick(myClick, 1, 4, 10));
            ControlCollection.setOnClick(troopUpgrade, new IOpenTroopUpgradeWindowClick(myClick, 10));
            ControlCollection.setOnClick(troopQueue, new IOpenTroopQueueWindowClick(myClick, 10));
            ControlCollection.setOnClick(reinforce, new IOpenReinforceClick(myClick, 2, 10));
            ControlCollection.setOnClick(armyMovement, new IOpenArmyMovementWindowClick(myClick, 1, 10));
        }
    }
}
