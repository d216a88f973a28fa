/*
 * Declares seven logging levels as an enum with no explicit values, so each member's number is its
 * declaration position, from SPOUT_LOG_SILENT as 0 to SPOUT_LOG_NONE as 6.
 */
using System.Security; 
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX;
using SharpDX.Direct3D;
using Device = SharpDX.Direct3D11.Device;

namespace SpoutDX
{
#pragma warning disable CS1591
    namespace Spoututils
{
    /// <summary> Spout logging debug levels </summary>
    public enum SpoutLogLevel
    {
        SPOUT_LOG_SILENT,
        SPOUT_LOG_VERBOSE,
        SPOUT_LOG_NOTICE,
        SPOUT_LOG_WARNING,
        SPOUT_LOG_ERROR,
        SPOUT_LOG_FATAL,
        SPOUT_LOG_NONE
    }
}
}
