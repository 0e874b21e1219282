/*
 * Downloads a PDF's bytes over HTTP, then writes them to a named file in the activity's cache
 * folder and opens a PDF viewer on it. The caller downloads first and passes the bytes to
 * ShowInvoicePdf. The one Activity given to NewInstance supplies the cache folder, the package
 * name and the viewer's start.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Recharge.Activities
{
    /// <summary>Downloads a PDF that a web page links and hands it to the device's PDF viewer.</summary>
    public class PdfManager
    {
        readonly Activity activity;

        PdfManager(Activity activity)
        {
            this.activity = activity;
        }

        public static PdfManager NewInstance(Activity activity) => new PdfManager(activity);

        public async Task<byte[]> DownloadPdfAsync(string url)
        {
            using (var client = new HttpClient())
                return await client.GetByteArrayAsync(url);
        }

        public void ShowInvoicePdf(byte[] pdf, string fileName)
        {
            var file = new Java.IO.File(activity.CacheDir, fileName);
            // A file already cached under the same name is overwritten.
            File.WriteAllBytes(file.AbsolutePath, pdf);
            var intent = new Intent(Intent.ActionView);
            // The viewer is given a content URI from the FileProvider whose authority is the
            // package name plus ".provider", not a raw file path; the read grant below lets it
            // open that URI.
            intent.SetDataAndType(AndroidX.Core.Content.FileProvider.GetUriForFile(activity, activity.PackageName + ".provider", file), "application/pdf");
            intent.AddFlags(ActivityFlags.GrantReadUriPermission);
            activity.StartActivity(intent);
        }
    }
}
