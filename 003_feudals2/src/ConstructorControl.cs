/*
 * Drives the construction panel for one building that is being placed. connect links the panel and
 * an ObjectPosition both ways and hands the object to the ConnectToObject script. disconnect
 * undoes those links and hides the panel. update reads building, so connect has to run before
 * show. updateForChangePosition puts the placement check into two places: the shared
 * GameState.canBuild flag and the OK button's enabled state.
 */
using UnityEngine;

namespace feudals2
{
	public class ConstructorControl : Control
	{
		private GameObject buttonOk;
		private GameObject buttonDestroy;
		private GameObject buttonCancel;
		private ObjectPosition building;
        private ConnectToObject script;
        private int connectedPosition = 4;

        public ConstructorControl() 
		{			
			cntrl = ControlCollection.getInstance().getNamedGO("Constructor");
            script = cntrl.GetComponent<ConnectToObject>();
			buttonOk = getChildByName("ButtonOk");
			buttonDestroy = getChildByName("ButtonDestroy");
			buttonCancel = getChildByName("ButtonCancel");					
		}
		
		public void connect(ObjectPosition b)
		{
			building = b;
            // Back-reference so the building can reach this panel; disconnect clears it again.
            building.constructor = this;
			script.Obj = b;
		}

        public void disconnect()
        {
			// The null check lets disconnect run when nothing is connected; the script link is
			// cleared and the panel hidden in both cases.
			if(building != null)
			{				
            	building.constructor = null;
            	building = null;
			}
            script.Obj = null;
            hide();
        }

		public void updateForChangePosition()
		{
			bool canBuild = CommonHelper.landingMapObjectCanLandingDown(building);
			GameState.canBuild = canBuild;

			if (canBuild)
            {
                buttonOk.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                buttonOk.GetComponent<UIButton>().isEnabled = false;
            }				
		}

		public override void show()
		{	
			base.show();
			update();
		}
		
		public override void update()
		{
            // In state 3 the destroy button is hidden; in any other state it is shown and its
            // click is bound to this building.
            if (building.state == 3)
            {
                NGUITools.SetActive(buttonDestroy, false);
            }
            else
            {
                NGUITools.SetActive(buttonDestroy, true);
                ControlCollection.setOnClick(buttonDestroy, new IOpenDestroyBuildingClick(building));               
            }

			ControlCollection.setOnClick(buttonOk, new IBuildClick());
			ControlCollection.setOnClick(buttonCancel, new ICancelBuildingClick());

		}
	}
}
