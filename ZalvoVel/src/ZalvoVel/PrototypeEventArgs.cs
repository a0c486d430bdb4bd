using System;

namespace ZalvoVel
{
    /// <summary>
    /// The arguments of ZalvoVelEditor.PrototypeSelectedDelegate.
    /// </summary>
    public class PrototypeEventArgs : EventArgs
    {
    }
}
