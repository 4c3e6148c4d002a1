namespace java.lang
{
    // the body of a java.lang.Runnable
    public delegate void Run();
}
