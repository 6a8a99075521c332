public static class UIDisableInput
{
    /// <summary>
    /// False while UI input is blocked.
    /// </summary>
    public static bool Enabled = true;
}
