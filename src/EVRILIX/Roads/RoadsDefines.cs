/*
 * Declares the option sets for road settings: which part of a road to update, center divider and
 * railing kinds, which side a railing is on, end cap kinds, sign placement side, and an axis.
 */
using UnityEngine;

namespace EVRILIX.Roads
{
    public enum RoadUpdateTypeEnum
    {
        /// <summary>
        /// Full has the value 0, so an unset field of this type defaults to Full.
        /// </summary>
        Full,
        Intersection,
        Railing,
        CenterDivider,
        Bridges
    }

    public enum CenterDividerTypeEnum
    {
        None,
        K_Rail,
        KRail_Blinds,
        Wire,
        Markers
    }

    public enum RailingSubTypeEnum
    {
        Both,
        Left,
        Right
    }

    public enum RailingTypeEnum
    {
        /// <summary>
        /// None is 0 here and in CenterDividerTypeEnum and EndCapTypeEnum, so unset fields of these
        /// types default to no object.
        /// </summary>
        None,
        Generic1,
        Generic2,
        K_Rail,
        WBeam
    }

    public enum EndCapTypeEnum
    {
        None,
        WBeam,
        Barrels3Static,
        Barrels3Rigid,
        Barrels7Static,
        Barrels7Rigid
    }

    public enum SignPlacementSubTypeEnum
    {
        Center,
        Left,
        Right
    }

    /// <summary>
    /// EVRILIX.Roads.Splination declares its own AxisTypeEnum without Y. Code inside that
    /// namespace gets that one, not this.
    /// </summary>
    public enum AxisTypeEnum
    {
        X,
        Y,
        Z
    }
}
