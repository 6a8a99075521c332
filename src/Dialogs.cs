using System.Collections.Generic;

public static class Dialogs
{
    /// <summary>
    /// Dialogs open in the current scene.
    /// </summary>
    public static List<Dialog> Modals = new List<Dialog>();

    public static void CloseDialog(Dialog _Dialog)
    {
        _Dialog.gameObject.SetActive(false);
        Modals.Remove(_Dialog);
    }
}
