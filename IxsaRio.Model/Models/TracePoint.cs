/*
 * One pointer event sample: screen coordinates, a double timestamp, a button name and an event
 * type. The empty constructor leaves every field at its default. The other constructor defaults to
 * type "mousemove" with button "None".
 */
using Newtonsoft.Json;

namespace IxsaRio.Model.Models
{
    public class TracePoint
    {
        public TracePoint() { }

        public TracePoint(int x, int y, double time, string button = "None", string type = "mousemove")
        {
            this.screenX = x;
            this.screenY = y;
            this.timeStamp = time;
            this.button = button;
            this.type = type;
        }

        public string button { get; set; }
        public int screenX { get; set; }
        public int screenY { get; set; }
        public double timeStamp { get; set; }
        public string type { get; set; }
    }
}
