// Stand-in of Unibill (in-app purchases, UnibillState): the state onBillerReady reports.
public enum UnibillState
{
    /// <summary>
    /// Unibill also has SUCCESS_WITH_ERRORS and CRITICAL_ERROR.
    /// </summary>
    SUCCESS
}
