/*
 * 
 * @description :文件传输(上传下载的封包)
 * @charset : UTF-8
 * 
 */

using System;
using SocketEntity;
using SocketUtils;

namespace SocketPacket.Out
{
    /// <summary>
    /// Builds the body of an outgoing packet for the File command, which handles uploading and
    /// downloading files. PutBody writes a shared header and then one section picked by
    /// FileCommand. The header is the FileCommand byte, followed, when File is set, by the file id,
    /// directory and MD5 hash, each written as an int byte count and then the bytes. Callers set
    /// FileCommand and the properties that section reads before the body is built. A FileCommand
    /// value outside the four handled cases yields only the header.
    /// </summary>
    public class FilePacket : BasicOutPacket
    {

        private FileCommand _FileCommand;
        private FileResponseType _FileResponseType;
        private FileEntity _FileEntity;
        private string _directory;

        /// <summary>
        /// Both constructors pass Command.File and true to the base; the second also takes an
        /// explicit sequence number.
        /// </summary>
        public FilePacket(UserEntity user) : base(Command.File, true, user)
        {

        }

        public FilePacket(int seq, UserEntity user) : base(Command.File, seq, true, user)
        {
        }

        public FileCommand FileCommand { get => _FileCommand; set => _FileCommand = value; }
        public FileResponseType FileResponseType { get => _FileResponseType; set => _FileResponseType = value; }
        public FileEntity File { get => _FileEntity; set => _FileEntity = value; }
        public string Directory { get => _directory; set => _directory = value; }

        /// <summary>
        /// The header is written before the section, so the command byte is always the first byte
        /// of the body.
        /// </summary>
        protected override byte[] PutBody()
        {
            var buf = new ByteBuffer();
            PutHeader(buf);
            switch (FileCommand)
            {
                case FileCommand.Upload:
                    PutFileHeader(buf);
                    break;
                case FileCommand.File:
                    PutFileBody(buf);
                    break;
                case FileCommand.Response:
                    PutFileResponse(buf);
                    break;
                case FileCommand.Down:
                    PutFileRequest(buf);
                    break;
            }
            return buf.ToByteArray();
        }

        private void PutHeader(ByteBuffer buf)
        {
            buf.Put((byte)FileCommand);
            if (File != null)
            {
                byte[] fileId = SocketUtil.GetByteArray(File.FileId);
                buf.PutInt(fileId.Length);
                buf.Put(fileId);
                // A null or empty directory is written as a zero length with no bytes after it, so
                // a reader still finds an int in this position.
                if (string.IsNullOrEmpty(File.FileDirectory))
                {
                    buf.PutInt(0);
                }
                else
                {
                    byte[] fileDir = SocketUtil.GetByteArray(File.FileDirectory);
                    buf.PutInt(fileDir.Length);
                    buf.Put(fileDir);
                }
                byte[] fileHash = SocketUtil.GetByteArray(File.FileMd5Hash);
                buf.PutInt(fileHash.Length);
                buf.Put(fileHash);
            }
        }

        /// <summary>
        /// The Upload section holds the file name and then the file type, each length-prefixed.
        /// File must be set here, since it is read without a check.
        /// </summary>
        private void PutFileHeader(ByteBuffer buf)
        {
            byte[] fileName = SocketUtil.GetByteArray(File.FileName);
            buf.PutInt(fileName.Length);
            buf.Put(fileName);
            byte[] fileType = SocketUtil.GetByteArray(File.FileType);
            buf.PutInt(fileType.Length);
            buf.Put(fileType);
        }

        /// <summary>
        /// The File section carries only the chunk Index, as an int.
        /// </summary>
        private void PutFileBody(ByteBuffer buf)
        {
            buf.PutInt(File.Index);
        }

        private void PutFileResponse(ByteBuffer buf)
        {
            // The type byte always comes first; types other than Request and Body carry nothing
            // more.
            buf.Put((byte)FileResponseType);
            switch (FileResponseType)
            {
                case FileResponseType.Request:
                    buf.Put((byte)File.FileState);
                    break;
                case FileResponseType.Body:
                    byte[] data = File.GetData();
                    // Null and empty data both become a zero length with no payload. For example,
                    // a 3-byte chunk writes the int 3 and then its 3 bytes.
                    if (data == null || data.Length == 0)
                    {
                        buf.PutInt(0);
                    }
                    else
                    {
                        buf.PutInt(data.Length);
                        buf.Put(data);
                    }
                    break;
            }
        }

        private void PutFileRequest(ByteBuffer buf)
        {
            // The Down section holds the requested Directory, or a zero length when it is null or
            // empty.
            if (string.IsNullOrEmpty(Directory))
            {
                buf.PutInt(0);
            }
            else
            {
                byte[] data = SocketUtil.GetByteArray(Directory);
                buf.PutInt(data.Length);
                buf.Put(data);
            }
        }
    }
}
