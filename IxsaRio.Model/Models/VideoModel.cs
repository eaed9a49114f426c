/*
 * Pairs a video file path with its size as a long.
 */
namespace IxsaRio.Model.Models
{
    public class VideoModel
    {
        public string VideoPath { get; set; }
        public long VideoSize { get; set; }
    }
}
