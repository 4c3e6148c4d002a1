using System;

// an error of the API scripts (XMLTools); its text comes from ErrorList
public class Unity3dAPIException : Exception
{
    public Unity3dAPIException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
