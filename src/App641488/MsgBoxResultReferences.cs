namespace App641488
{
    /// <summary>
    /// Questions posées par Form1 dans une MessageBox, dont la réponse est transmise
    /// par un MsgBoxResultEventArgs
    /// </summary>
    public enum MsgBoxResultReferences
    {
        RESET_CPU,
        RESTORE_DEFAULT_SETTINGS
    }
}
