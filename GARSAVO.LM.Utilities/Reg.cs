/*
 * Declares an empty internal class named Reg with no members.
 */
using Microsoft.Win32;

namespace GARSAVO.LM.Utilities
{
    class Reg
    {
    }
}
