/*
 * Shows the "Adept" window for the given building position, passing along this click and the
 * parent click.
 */
namespace feudals2 {
	class IOpenAdeptClick : IClick {
		private ObjectPosition building;
		private IClick parentClick;

		public IOpenAdeptClick(IClick parentClick, ObjectPosition building) {
			this.building = building;
			this.parentClick = parentClick;
		}
		
		public void onClick() {			
			AdeptControl cntrl = (AdeptControl)ControlCollection.getInstance().getNamedControl("Adept");
			cntrl.show(this, parentClick, building);
		}
	}
}
