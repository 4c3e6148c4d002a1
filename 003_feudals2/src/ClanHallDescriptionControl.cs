/*
 * Shows the clan description window under Header1, with the title set to the clan text and a
 * button that opens the clan hall rating. show hides all controls before showing this one and then
 * runs update, which reselects the back/close button.
 */
using UnityEngine;

namespace feudals2
{
	class ClanHallDescriptionControl : AnimatedControlWithHeader
	{
		private UILabel title;
		private GameObject goToRating;
		
		public ClanHallDescriptionControl(): base()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("ClanHallDescription");
			this.header = ControlCollection.getInstance().getNamedGO("Header1");
			this.title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			goToRating = getChildByName("GoToRating");
			// Bound once at construction with the myClick value held at that point; show does not
			// rebind it.
			ControlCollection.setOnClick(goToRating, new IOpenRatingClanHallClick(myClick, 10));
		}

		public void show(IClick myClick, IClick parentClick, int showType)
		{
			
			ControlHelper.hideAllControls();
			
			base.show(myClick, parentClick, showType);
			this.title.text = TextConstants.CLAN();
			this.update();
		}
		
        public override void update()
        {
            base.update();
        	ControlHelper.selectBackCloseButton(header, this);
        }
	}
}
