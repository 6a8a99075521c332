/// <summary>
/// Closes every open modal, looping over a copy because CloseDialog removes each one from
/// Dialogs.Modals.
/// </summary>
public static class Utils
{
    public static void CloseModals()
    {
        foreach (Dialog dialog in Dialogs.Modals.ToArray())
        {
            Dialogs.CloseDialog(dialog);
        }
    }
}
