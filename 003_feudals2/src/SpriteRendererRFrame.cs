// The sprite component of a scene object (a GameObject's sprite renderer in Unity)
public class SpriteRendererRFrame : RFrame
{
}
