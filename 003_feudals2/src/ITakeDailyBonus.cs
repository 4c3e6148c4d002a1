/*
 * Queues the action that claims the user's online bonus; holds no state.
 */
namespace feudals2
{
    public class ITakeDailyBonus : IClick
    {
        public ITakeDailyBonus()
        {
        }

        public void onClick()
        {
            Action_WRAPPER_USER_GET_ONLINE_BONUS.create();
        }
    }

}
