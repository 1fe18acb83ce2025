using System;

namespace IxveMex.syvoVex.Editors_v4
{
/// <summary>
/// Event data for a failed transmission; Module is fixed at construction, while ErrorException can
/// be replaced by handlers.
/// </summary>
public class CTransmitErrorEventArgs : EventArgs
{
    private Exception _last_Error = null;
    private string _module = null;
    public CTransmitErrorEventArgs(string Module, Exception Ex)
    {
        _module = Module;
        _last_Error = Ex;
    }
    /// <summary>
    /// Settable, so a handler may swap in a different exception; null is stored as given.
    /// </summary>
    public Exception ErrorException
    {
        get { return _last_Error; }
        set { _last_Error = value; }
    }
    public string Module
    {
        get { return _module; }
    }
}
}
