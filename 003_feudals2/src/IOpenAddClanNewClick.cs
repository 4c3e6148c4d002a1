/*
 * Shows the "AddClanNew" control with no arguments and makes no other UI change.
 */
using UnityEngine;

namespace feudals2 {
	class IOpenAddClanNewClick : IClick {
		public IOpenAddClanNewClick() {}
		
		public void onClick() {
			AddClanNewControl cntrl = (AddClanNewControl)ControlCollection.getInstance().getNamedControl("AddClanNew");
			cntrl.show();
		}
	}
}
