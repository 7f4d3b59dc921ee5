// Stand-in for ZXing.Net.Mobile.Forms' ZXingScannerView (not served here): there is no camera, so the phone stand-in
// "scans" by calling RaiseScanResult with the barcode's text. ZXing.Result is the served ZXing.Net's.
using Xamarin.Forms;
using ZXing;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning { get; set; }

        /// <summary>
        /// The camera sees a barcode with this text; false when the view is not scanning.
        /// </summary>
        public bool RaiseScanResult(string text)
        {
            if (!IsScanning) return false;
            OnScanResult?.Invoke(new Result(text, null, null, BarcodeFormat.EAN_13));
            return true;
        }
    }
}
