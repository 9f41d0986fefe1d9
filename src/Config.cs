using UnityEngine;
using System;

/////////////////////////////////
// v2 Config Class
/////////////////////////////////
public static class Config
{
    // Distribution Enum flags to denote which platform
    public enum DistributionType
    {
        Invalid                 = 0,
        iPhone                  = 1 << 1,
        iPhonePro               = 1 << 2,
        iPad                    = 1 << 3,
        iPadPro                 = 1 << 4,
        Google                  = 1 << 5,
        Amazon                  = 1 << 6,
        Debug                   = 1 << 10,

        AllAttributes           = Debug,

        AllPlatforms            = iPhone | iPhonePro | iPad | iPadPro | Google | Amazon,

        iOS                     = iPhone | iPhonePro | iPad | iPadPro,
        Android                 = Google | Amazon,

        Free                    = iPhone | iPad | Amazon | Google,
        Pro                     = iPhonePro | iPadPro,
    }

    private const DistributionType IS_DEBUG_FLAG = DistributionType.Invalid;
}
