/*
 * Sends resources from the current city to GameState.targetCity by trade action, reading the
 * amounts as text from the given control's input labels.
 */
using UnityEngine;

namespace feudals2
{
    internal class ISendResourcesClick : IClick
    {
        private SendResourcesControl cntrl;

        public ISendResourcesClick(SendResourcesControl cntrl)
        {
            this.cntrl = cntrl;
        }

        public void onClick()
        {
            var resources = new JSONObject();

            // Type 1 sends food only, and type 2 sends all six resources, with the blood label
            // under the essence key. Any other type sends an empty object.
            switch (cntrl.type)
            {
                case 1:
                    resources.put("food", cntrl.chosenFood.text);
                    break;

                case 2:
                    resources.put("food", cntrl.chosenFood.text);
                    resources.put("wood", cntrl.chosenWood.text);
                    resources.put("iron", cntrl.chosenIron.text);
                    resources.put("silver", cntrl.chosenSilver.text);
                    resources.put("stone", cntrl.chosenStone.text);
                    resources.put("essence", cntrl.chosenBlood.text);
                    break;
            }

            Action_WRAPPER_TRADE_SEND.create(GameState.currentCity.id, GameState.targetCity.id, 0, resources);
        }
    }
}
