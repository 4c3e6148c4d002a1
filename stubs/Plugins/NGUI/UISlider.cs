// Replacement of NGUI (the project's modified copy): UISlider, a progress bar the user drags.
public class UISlider : UIProgressBar
{
}
