/*
 * Registration modes as a flags enum; Instance is zero, so it means no flag set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TELVILIO.Utils
{
    [Flags]
    [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags", Justification = "Following IoC pattern from Unity.")]
    public enum IocRegisterType
    {
        Instance = 0,
        Static = 1
    }
}
