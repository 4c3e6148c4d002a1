/*
 * Shows a small panel with only a title and a description, without cards or scrolling. show stores
 * the category and id, and update rebinds close and fills the labels. Category 4 looks up the
 * troop shop entry with the matching id, and category 5 shows GameState.field and ignores the id.
 * Any other category leaves the labels unchanged.
 */
namespace feudals2
{
	using UnityEngine;
	using System.Linq;
	
	public class FAQMiniControl : AnimatedControl
	{
		private UILabel name;
		private UILabel DescriptionAll;
		private GameObject redExitButton;
		
		private GameObject FAQCard;
		
		
		private int bType;
		private int type;
		
		public FAQMiniControl() : base()
		{	
			cntrl = ControlCollection.getInstance().getNamedGO("FAQmini");
			
			redExitButton = getChildByName ("Close");
			
			name = getChildByName("LabelName").GetComponent<UILabel>();
			DescriptionAll = getChildByName("DescriptionAll").GetComponent<UILabel>();	
		}
		
		public void show(int type, int buildingType)
		{
			show(1);
			bType = buildingType;
			this.type = type;
			update();
		}
		
		
		public override void update ()
		{
			ControlCollection.setOnClick(redExitButton, new ICloseClick(this, false));
			
			fillDescription();
		}
		
		public override void hide()
		{
			hide(10);
		}

		private void fillDescription(){
			
			if (type == 4){
				// Index 0 is read without a check: an id missing from the troop shop throws, and
				// with duplicates the first match in enumeration order wins.
				var troop = GameState.troopShop.Select(x => x.Value).Where(x => x.id == bType).ToList();
				name.text = troop[0].name;
				DescriptionAll.text = troop[0].description;
			}
			else if (type == 5) {
				var field = GameState.field;
				name.text = field.title;
				DescriptionAll.text = field.description;	
			}
		}
	}
}
