/*
 * Flags with two independent bits for two borders; Both sets both bits.
 */
using System;

namespace WpfResources.Behaviors
{
    [Flags]
    public enum BorderVisibility
    {
        First =   0x1,
        Second =  0x2,
        Both = First | Second
    }
}
