/*
 * Queues the take-given-essence-reward action; it takes no arguments and holds no state.
 */
namespace feudals2
{
    class ITakeGivenEssenceRewardClick : IClick
    {
        public ITakeGivenEssenceRewardClick()
        {
        }

        public void onClick()
        {
            Action_WRAPPER_USER_TAKE_GIVEN_ESSENCE_REWARD.create();
        }
    }

}
