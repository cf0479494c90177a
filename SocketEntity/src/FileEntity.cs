using System.IO;

namespace SocketEntity
{
    /// <summary>
    /// A file sent in parts of PartSize bytes.
    /// </summary>
    public class FileEntity
    {
        /// <summary>
        /// 分包大小
        /// </summary>
        public const int PartSize = 64 * 1024;

        public string FileId { get; set; }
        public string FileDirectory { get; set; }
        public string FileMd5Hash { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        /// <summary>
        /// 分包序号, from 0
        /// </summary>
        public int Index { get; set; }
        public FileState FileState { get; set; }

        /// <summary>
        /// Part Index of FileName in FileDirectory; the last part may be shorter, a part past the
        /// end is empty, and a missing file gives null.
        /// </summary>
        public byte[] GetData()
        {
            string path = Path.Combine(FileDirectory ?? string.Empty, FileName);
            if (!File.Exists(path)) return null;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                reader.BaseStream.Seek((long)Index * PartSize, SeekOrigin.Begin);
                return reader.ReadBytes(PartSize);
            }
        }
    }
}
