/*
 * Stores a settings item and a tumbler. Building the object invokes the tumbler's OnClick once.
 * Each click then saves the tumbler's current condition under the item name in the user's
 * settings.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IChangeSettingsClick : IClick
    {
        string item;
        UITumbler tumbler;
        
        public IChangeSettingsClick(string item, UITumbler tumbler)
        {
            this.item = item;
            this.tumbler = tumbler;
            tumbler.OnClick();
        }
        
        public void onClick()
        {
            GameState.currentUser.settings.setValue(item, tumbler.condition);
        }
        
    }
}
