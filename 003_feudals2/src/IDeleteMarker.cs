/*
 * Removes the map marker at the stored location, then requests the user's marker list again.
 */
namespace feudals2 {
	public class IDeleteMarker : IClick {
		
		private long location;

		public IDeleteMarker(long location) {
			this.location = location;
		}
		
		public void onClick() {
			PostHelper.removeMarker(location);
			PostHelper.getUserMarkers();
		}

	}
}
