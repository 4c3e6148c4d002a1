/*
 * Forwards an input field's change event to the clan-creation control, ignoring which UIInput
 * changed.
 */
namespace feudals2
{
    class IChangeClanCreateInput : IChangeInput
    {
        private ClanCreateControl cntrl;

        public IChangeClanCreateInput(ClanCreateControl cntrl)
        {
            this.cntrl = cntrl;
        }

        public void onChange(UIInput input)
        {
            cntrl.inputOnChange();
        }
    }

}
