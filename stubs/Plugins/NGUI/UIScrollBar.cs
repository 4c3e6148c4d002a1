// Replacement of NGUI (the project's modified copy): UIScrollBar, a slider with a thumb.
public class UIScrollBar : UISlider
{
}
