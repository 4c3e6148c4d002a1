/*
 * Toggles the given pop-up object between active and inactive on each click.
 */
using UnityEngine;

namespace feudals2
{
	public class IShowMoreClick : IClick {
		private GameObject popUp;
		public IShowMoreClick(GameObject popUp){
			this.popUp = popUp;
		}

		public void onClick(){
			if (NGUITools.GetActive(popUp)){
				NGUITools.SetActive(popUp, false);
			}else{
				NGUITools.SetActive(popUp, true);
			}
		}
	}
}
