namespace feudals2
{
    // Attributes of a placed map object
    public class ObjectAtributes
    {
        public bool canRotate = true;
    }
}
