namespace feudals2
{
    // called when a scroll bar moves (UIScrollbarLabel.onUpdateScrollbar);
    // its implementations are in IChangeScrollBar.cs and IChangeScrollBar.2.cs
    public interface IChangeScrollBar
    {
        void onChange(UIProgressBar progressBar);
    }
}
