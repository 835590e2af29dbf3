/*
 * Describes a video stream's size, frame rate, bitrate, sync counter and quality label, with value
 * equality and bitrate-only ordering. Equality checks the five numbers but not qualityType, so
 * instances that differ only in label compare equal.
 */
using System;
using System.Collections.Generic;

namespace EasyConfConnectLibV2.Net.Models.Api
{
    public class StreamQuality : IEquatable<StreamQuality>
    {
        public StreamQuality()
        {
        }
        public StreamQuality(int width, int height, int framerate, int bitrate)
        {
            Width = width;
            Height = height;
            Framerate = framerate;
            Bitrate = bitrate;
        }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Framerate { get; set; }
        public int Bitrate { get; set; }
        public int MaxAVSyncCounter { get; set; }
        public QualityType qualityType { get; set; } = QualityType.Medium;
        /// <summary>
        /// MemberwiseClone copies every property, qualityType included; since all are value types,
        /// the copy shares no state with the source.
        /// </summary>
        public StreamQuality ShallowCopy()
        {
            return (StreamQuality)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StreamQuality);
        }

        public bool Equals(StreamQuality other)
        {
            return other != null &&
                   Width == other.Width &&
                   Height == other.Height &&
                   Framerate == other.Framerate &&
                   Bitrate == other.Bitrate && 
                   MaxAVSyncCounter == other.MaxAVSyncCounter;
        }

        public static bool operator ==(StreamQuality left, StreamQuality right)
        {
            // The default comparer returns true for two nulls and false for one null; otherwise it
            // calls Equals(StreamQuality).
            return EqualityComparer<StreamQuality>.Default.Equals(left, right);
        }

        public static bool operator !=(StreamQuality left, StreamQuality right)
        {
            return !(left == right);
        }
        public static bool operator>(StreamQuality left, StreamQuality right){
            // Lifted nullable comparison: if either side is null the result is false.
            bool res = left?.Bitrate > right?.Bitrate;
            return res;
        }
        public static bool operator<(StreamQuality left, StreamQuality right){
            bool res = left?.Bitrate < right?.Bitrate;
            return res;
        }

        /// <summary>
        /// Values follow declaration order (Max is 2, SuperLow 4), not quality rank.
        /// </summary>
        public enum QualityType
        {
            Low,
            Medium,
            Max,
            High,
            SuperLow
        }
    }
}
