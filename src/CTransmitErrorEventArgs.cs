/*
 * Event data pairing an exception with a module name; handlers can replace the exception later,
 * but only the constructor sets the module name.
 */
using System;

namespace IxveMex.syvoVex.Editors_v4
{
public class CTransmitErrorEventArgs : EventArgs
{
    private Exception _errorException = null;
    private string _module = null;
    public CTransmitErrorEventArgs(string Module, Exception Ex)
    {
        // Neither argument is checked, so both properties may return null.
        _module = Module;
        _errorException = Ex;
    }
    public Exception ErrorException
    {
        get { return _errorException; }
        set { _errorException = value; }
    }
    public string Module
    {
        get { return _module; }
    }
}
}
