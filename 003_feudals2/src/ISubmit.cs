/*
 * Adapts a submit event to an IClick by calling its onClick.
 */
namespace feudals2
{

    public class ISubmit
    {
        private IClick click;
        public ISubmit(IClick click)
        {
            this.click = click;
        }
        public void onSubmit()
        {
            click.onClick();
        }

    }

}
