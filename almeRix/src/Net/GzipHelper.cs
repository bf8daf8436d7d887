/*
 * Inflates a gzip stream fully into memory and returns a new memory stream that holds the plain
 * content.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using almeRix.Util;

namespace almeRix.Net
{
    class GzipHelper
    {
        internal static Stream Decompress(Stream sm)
        {
            Stream s = new GZipInputStream(sm);
            MemoryStream outStream = new MemoryStream();
            int size = 2048;
            byte[] writeData = new byte[2048];

            try
            {
                while (true)
                {
                    // A read that returns zero marks the end of the decompressed data and ends the
                    // loop.
                    size = s.Read(writeData, 0, size);
                    if (size > 0)
                    {
                        outStream.Write(writeData, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                // A corrupt or truncated stream is logged and rethrown, so the caller never
                // receives partial content as if it were complete.
                SimpleLogger.Log("Error decompressing gzip content: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
                s.Close();
                throw;
            }

            s.Close();
            // Writing left the position at the end, so without this rewind the caller's first read
            // would return nothing.
            outStream.Seek(0, SeekOrigin.Begin);
            return outStream;
        }
    }
}
