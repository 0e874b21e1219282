/*
 * Describes a cached downloaded asset as a row of the AssetsCache SQLite table: the reference it
 * is known by, the URL it came from, a local file name, a status, a type and a timestamp. The
 * three Create overloads differ only in whether the file name and status are supplied. When no
 * file name is given, the FileName getter invents one on first read and keeps it in the private
 * field.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using SQLite.Net.Attributes;
using System;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("AssetsCache")]
    public class AssetsCache : ISqliteObj
    {
        /// <summary>
        /// Backing field for FileName; null or empty means no name has been chosen yet.
        /// </summary>
        string fileName;

        #region Properties
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("FileReference")]
        public string FileReference { get; set; }

        [Column("RemoteUrl")]
        public string RemoteUrl { get; set; }

        [Column("FileName")]
        public string FileName
        {
            // Chooses a name lazily: the reference img_user_avatar keeps that fixed name, while
            // any other reference gets a fresh lowercase GUID. The result is stored, so later
            // reads return the same value. Setting null or empty clears it, and the next read
            // generates a new GUID.
            get
            {
                if(string.IsNullOrEmpty(fileName))
                {
                    if(this.FileReference == "img_user_avatar")
                    {
                        this.fileName = "img_user_avatar";
                    }
                    else
                        this.fileName = Guid.NewGuid().ToString().ToLower();
                }
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        [Column("FileStatus")]
        public FileStatus Status { get; set; }

        [Column("Type")]
        public FileType Type { get; set; }

        [Column("Timestamp")]
        public DateTime Timestamp { get; set; }
        #endregion

        #region Static
        /// <summary>
        /// Leaves FileName unset, so the getter supplies it; Status starts as Updated.
        /// </summary>
        public static AssetsCache Create(string fileReference, string remoteUrl, FileType type, DateTime timestamp)
        {
            return new AssetsCache
            {
                FileReference = fileReference,
                Type = type,
                Timestamp = timestamp,
                Status = FileStatus.Updated,
                RemoteUrl = remoteUrl
            };
        }
        public static AssetsCache Create(string fileReference, string remoteUrl,string fileName, FileType type, DateTime timestamp)
        {
            return new AssetsCache
            {
                FileReference = fileReference,
                FileName = fileName,
                Type = type,
                Timestamp = timestamp,
                Status = FileStatus.Updated,
                RemoteUrl = remoteUrl
            };
        }
        public static AssetsCache Create(string fileReference, string remoteUrl, string fileName, FileType type, DateTime timestamp, FileStatus status)
        {
            return new AssetsCache
            {
                FileReference = fileReference,
                FileName = fileName,
                Type = type,
                Timestamp = timestamp,
                Status = status,
                RemoteUrl = remoteUrl
            };
        } 
        #endregion
    }
}
