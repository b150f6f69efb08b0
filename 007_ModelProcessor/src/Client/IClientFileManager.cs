/*
 * File byte I/O: reads a file into bytes with an out message, and writes bytes back, returning a
 * bool.
 */
namespace ModelProcessor.Client
{
    internal interface IClientFileManager
    {
        internal byte[] ReadFileAsBinaryFormatBytes(string fileName, out string msg);

        protected byte[] ReadBytes(string s);

        internal bool WriteFileInByteFormat(string fullFileName, byte[] bytes);
    }
}
