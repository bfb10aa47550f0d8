/*
 * Clamps raw shot gauge readings into the ranges a shot uses: power into 0.01 to 1, and position
 * into a signed value running from 1 down to -1.
 */
using System;

namespace Eagle.UI
{
    public class ShotStatus
    {
        public float Power { get; set; }
        public float Position { get; set; }
    }

    public static class ShotStatusHelper
    {
        private const float powerMin = 0.01f;
        private const float positionMin = 0.0f;

        public static float NormalizePower (float val, float maxPowerValue)
        {
            return Math.Min(1.0f, Math.Max(ShotStatusHelper.powerMin, val / maxPowerValue));
        }

        /// <summary>
        /// The ratio is clamped to 0 to 1 and flipped around the centre, so a ratio of 0 gives 1,
        /// 0.5 gives 0 and 1 gives -1.
        /// </summary>
        public static float NormalizePosition (float val, float maxPositionValue)
        {
            return 1.0f - Math.Min(1.0f, Math.Max(ShotStatusHelper.positionMin, val / maxPositionValue)) * 2.0f;
        }
    }
}
