namespace feudals2
{
    // called when an input's text changes (UIInputLabel.onUpdateInput)
    public interface IChangeInput
    {
        void onChange(UIInput input);
    }
}
