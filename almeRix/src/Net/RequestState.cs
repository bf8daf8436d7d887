/*
 * Bundles what one asynchronous HTTP exchange needs into a single object that can travel through
 * begin/end callbacks: the request, its response and response stream, a read buffer, a text
 * accumulator and a timeout flag. All fields are public and mutable, so the callbacks share and
 * update the same instance.
 */
using System.IO;
using System.Net;
using System.Text;
namespace almeRix.Net
{
    internal class RequestState
    {
        #region Attributes

        private const int BUFFER_SIZE = 1024;

        // This StringBuilder object is used to build the string
        // containing the response details.
        public StringBuilder requestData;
        // This buffer is used to hold byte data received from the stream.
        public byte[] BufferRead;
        // The request object contains the URL for the server being accessed in the async callback.
        public HttpWebRequest request;
        // The response object for holding server response information from async callback.
        public HttpWebResponse response;
        // The stream object for reading the server response data from async callback and copying it to another stream.
        public Stream streamResponse;
        // Flag to indicate if BeginGetRequestStream() or async request times out.
        public bool timedOut;

        #endregion

        #region Constructor(s)

        public RequestState()
        {
            // The buffer is fixed at 1024 bytes, which is the most a single read into it can take.
            BufferRead = new byte[BUFFER_SIZE];
            requestData = new StringBuilder("");
            request = null;
            // The response and timedOut fields are not set here, so they start as null and false.
            streamResponse = null;
        }

        #endregion

    }
}
