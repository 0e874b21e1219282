/*
 * Forms the File of a named album folder inside the app's external Pictures directory. Only the
 * path is built; no folder is created here.
 */
using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Helpers
{
    public abstract class AlbumStorageDirFactory
    {
        public abstract Java.IO.File GetAlbumStorageDir(string albumName);
    }

    public class BaseAlbumDirFactory : AlbumStorageDirFactory
    {
        private readonly Context context;

        public BaseAlbumDirFactory(Context context)
        {
            this.context = context;
        }

        public override Java.IO.File GetAlbumStorageDir(string albumName)
        {
            return new Java.IO.File(context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures), albumName);
        }
    }
}
