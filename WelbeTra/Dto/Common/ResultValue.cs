namespace WelbeTra.Dto.Common
{
    /// <summary>
    /// The reply of every service call: Status tells success, Messages the text for the user,
    /// ReturnData the payload (read back as JSON text or as a plain value).
    /// </summary>
    public class ResultValue
    {
        public bool Status { get; set; }
        public string Messages { get; set; }
        public object ReturnData { get; set; }
    }
}
