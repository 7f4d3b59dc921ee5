/*
 * Holds an activity result: its request code, result code and returned data.
 */
using BrilaVel.Library;

namespace BrilaVel.Library
{
    public class AndroidActivityResult
    {
        public int RequestCode { get; set; }
        public ActivityResultCode ResultCode { get; set; }
        public object Data { get; set; }
    }
}
