/*
 * Stand-in for the maker's AutoUpdater library: the updater's display settings.
 */
namespace AutoUpdater.Models
{
    public class UpdateConfig
    {
        public bool IsClearFile { get; set; }
        public string iconPath { get; set; }
        public string ThemeColor { get; set; }
        public bool IsNeedCompress { get; set; }
        public bool IsShowCarouselImg { get; set; }
    }
}
