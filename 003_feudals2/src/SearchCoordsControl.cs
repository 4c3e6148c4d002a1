/*
 * Binds to the ControlCollection singleton's "SearchWindow" object; show runs the base show, then
 * update, which is empty.
 */
namespace feudals2 {
	internal class SearchCoordsControl : Control {
		public SearchCoordsControl () {
			cntrl = ControlCollection.getInstance().getNamedGO("SearchWindow");
		}

		/// <summary>
		/// Both click arguments are ignored here.
		/// </summary>
		public override void show (IClick myClick, IClick parentClick) {
			base.show();
			this.update();
		}
		
		public override void hide () {
			base.hide();
		}
		
		public override void update () {
		}
	}
}
