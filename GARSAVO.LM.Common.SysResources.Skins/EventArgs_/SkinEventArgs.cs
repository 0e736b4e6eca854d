/*
 * Empty event data passed to subscribers when the active skin changes.
 */
using System;

namespace GARSAVO.LM.Common.SysResources.Skins.EventArgs_
{
    public class SkinEventArgs : EventArgs
    {
        public SkinEventArgs()
        { }
    }
}
