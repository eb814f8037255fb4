/*
 * Declares three enums for the ad SDK: click error kinds, level-tracking categories and status bar
 * behaviour.
 */
using ChartboostSDK;
using AOT;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }

    public enum CBLevelType
    {
        /// <summary>
        /// Numbering starts at 1, so the members after it take 2 to 5.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL
    }

    public enum CBStatusBarBehavior
    {
        Ignore, RespectButtons, Respect
    }
}
