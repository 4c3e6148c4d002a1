/*
 * Opens the "Chat" window, first fetching messages for a given category. A positive category reads
 * the clanChat cache; zero or below reads the general chat cache. With cached entries it asks for
 * messages after the last entry's time, and otherwise for the last 50.
 */
using System.Collections.Generic;

namespace feudals2 {
	class IOpenChatClick : IClick {
		
		/// <summary>
		/// -1 means no category: nothing is fetched, and show receives -1.
		/// </summary>
		private int category = -1;
		
		public IOpenChatClick() {}
		public IOpenChatClick(int category) {
			this.category = category;
		}
		
		public void onClick() {
			if (category != -1) {
				GameState.currentChatCategory = category;
				if(GameState.currentChatCategory > 0) {
					if (GameState.clanChat.Count > 0) {
						// The dictionary is copied to a list only to take its last entry in
						// enumeration order.
						PostHelper.getChatMessagesAfter(new List<KeyValuePair<int, ChatMessage>>(GameState.clanChat)[GameState.clanChat.Count - 1].Value.time, GameState.currentChatCategory);
					} else {
						PostHelper.getLastChatMessages(50, GameState.currentChatCategory);
					}
				} else {
					if (GameState.chat.Count > 0) {
						PostHelper.getChatMessagesAfter(new List<KeyValuePair<int, ChatMessage>>(GameState.chat)[GameState.chat.Count - 1].Value.time, GameState.currentChatCategory);
					} else {
						PostHelper.getLastChatMessages(50, GameState.currentChatCategory);
					}
				}
			}
			
            ChatControl cntrl = (ChatControl)ControlCollection.getInstance().getNamedControl("Chat");
			cntrl.show(category);
		}
	}
}
