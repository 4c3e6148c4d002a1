// The tab shown by TestAPI's debug GUI
public enum TypeTabGUI
{
}
