/*
 * Handles a click that starts researching a science in the current city's building of type 12,
 * paying in gold when forGold is 1 or in city resources when it is 0, then sends the start action
 * and shows a wait spinner on the button.
 */
namespace feudals2
{
    public class IStartScienceClick : IClick
    {
        public Science science;
        /// <summary>
        /// The two-argument constructor leaves this at 0, so that handler checks city resources
        /// instead of gold.
        /// </summary>
        int forGold;

        UnityEngine.GameObject buttonGO;

        public IStartScienceClick(Science science,  UnityEngine.GameObject buttonGO)
        {
            this.science = science;
            this.buttonGO = buttonGO;
        }

        public IStartScienceClick(Science science, int forGold, UnityEngine.GameObject buttonGO)
        {
            this.science = science;
            this.forGold = forGold;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {            
            ObjectPosition university = CommonHelper.getCityBuildingByType(12);

            // Returns silently when the city has no such building or its state is 1.
            if (university == null || university.state == 1)
            {
                return;
            }

            if (forGold == 1 && !GameState.currentUser.moneyEnough(science.costGold))
            {
                Log.e("Нет золота");
                return;
            }
            else if (forGold == 0 && !GameState.currentCity.resourceEnough(science))
            {
                Log.e("Нет ресурсов");
                return;
            }

            // The spinner is shown only after the start action has been created.
            Action_WRAPPER_SCIENCE_START.create(university.id, science.id, forGold);
            CommonHelper.showWaitSpinner(buttonGO);
        }
    }
}
