/*
 * Describes one cached asset file by pairing its remote URL with a local file name, status, type
 * and timestamp. The base Key is read from RemoteUrl. The local name is generated on first read
 * when none was supplied. The three Create overloads differ only in whether a file name and a
 * status are given, and without a status they mark the entry Updated.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class AssetsCache : BaseModel
    {
        /// <summary>
        /// Backing field for FileName; it stays null until it is set or until the getter fills it.
        /// </summary>
        string fileName;
        /// <summary>
        /// Reading Key returns RemoteUrl. A value written to Key goes to the base property, which
        /// this getter never reads.
        /// </summary>
        public override string Key { get => RemoteUrl; set => base.Key = value; }

        public string FileReference { get; set; }
        /// <summary>
        ///     Remote URL of the file.
        /// </summary>
        public string RemoteUrl { get; set; }
        /// <summary>
        ///     Local file name.
        /// </summary>
        public string FileName
        {
            get
            {
                // On the first read with no name, the reference "img_user_avatar" gets that fixed
                // name and any other reference gets a lowercase GUID. The result is stored, so
                // later reads return the same name.
                if (string.IsNullOrEmpty(this.fileName))
                    if (FileReference == "img_user_avatar")
                        fileName = "img_user_avatar";
                    else
                        fileName = Guid.NewGuid().ToString().ToLower();

                return fileName;
            }
            set
            {
                this.fileName = value;
            }
        }
        public FileStatusEnum Status { get; set; }
        public FileTypeEnum Type { get; set; }
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Leaves FileName unset, so its getter generates the name.
        /// </summary>
        public static AssetsCache Create(string fileReference, string remoteUrl, FileTypeEnum type, DateTime timestamp) =>
            new AssetsCache
            {
                FileReference = fileReference,
                Type = type,
                Timestamp = timestamp,
                Status = FileStatusEnum.Updated,
                RemoteUrl = remoteUrl
            };

        /// <summary>
        /// A null or empty fileName here still falls back to the generated name.
        /// </summary>
        public static AssetsCache Create(string fileReference, string remoteUrl, string fileName, FileTypeEnum type, DateTime timestamp) =>
            new AssetsCache
            {
                FileReference = fileReference,
                FileName = fileName,
                Type = type,
                Timestamp = timestamp,
                Status = FileStatusEnum.Updated,
                RemoteUrl = remoteUrl
            };

        public static AssetsCache Create(string fileReference, string remoteUrl, string fileName, FileTypeEnum type, DateTime timestamp, FileStatusEnum status) =>
            new AssetsCache
            {
                FileReference = fileReference,
                FileName = fileName,
                Type = type,
                Timestamp = timestamp,
                Status = status,
                RemoteUrl = remoteUrl
            };
    }
}
