/*
 * Exposes results for two frequency bands as public static struct fields; since the struct is a
 * value type, edits made to a local copy never reach the shared field.
 */
#pragma warning disable CS1591

namespace T3.Operators.Utils
{
public static class AudioAnalysisResult
{
    public static ResultsForFrequencyBand Bass;
    public static ResultsForFrequencyBand HiHats;

    public struct ResultsForFrequencyBand
    {
        public int PeakCount;
        public float TimeSincePeak;
        public double AccumulatedEnergy;
    }
}
}
