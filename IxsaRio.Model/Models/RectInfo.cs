/*
 * Rectangle geometry as eight doubles (position, size and the four edges), bound to JSON by
 * property name.
 */
using Newtonsoft.Json;

namespace IxsaRio.Model.Models
{
    public class RectInfo
    {
        public double x { get; set; }
        public double y { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public double top { get; set; }
        public double right { get; set; }
        public double bottom { get; set; }
        public double left { get; set; }
    }
}
