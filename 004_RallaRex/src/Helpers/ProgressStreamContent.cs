/*
 * Sends a stream as HTTP content while reporting progress. SerializeToStreamAsync copies the
 * source to the transport stream in 1500-byte chunks and calls the callback after each chunk with
 * bytes sent and the source length. It then yields to the UI so the progress can be drawn. Any
 * copy error is rethrown to the sender.
 */
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Threading;

namespace RallaRex.Helpers
{
    class ProgressStreamContent : HttpContent
    {
        private Stream _stream;
        private Action<long, long> _progressCallback;

        public ProgressStreamContent(Stream stream, Action<long, long> progressCallback)
        {
            // The callback may be null, in which case it is skipped; the stream may not.
            _stream = stream ?? throw new ArgumentNullException("stream");
            _progressCallback = progressCallback;
        }

        protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            byte[] buffer = new byte[1500];
            long totalBytesRead = 0;

            try
            {
                int bytesRead;
                while ((bytesRead = await _stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    await stream.WriteAsync(buffer, 0, bytesRead);
                    totalBytesRead += bytesRead;
                    
                    // Values are cumulative: a 4000-byte source gives 1500/4000, then 3000/4000,
                    // then 4000/4000.
                    _progressCallback?.Invoke(totalBytesRead, _stream.Length);
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                }
            }
            catch (Exception ex) 
            {
                Console.WriteLine("ERROR SerializeToStreamAsync: Error was: " + ex.Message.ToString());
                // Errors are written to the console and rethrown. Only messages containing
                // "concurrent" also show a popup.
                if (ex.Message.ToString().Contains("concurrent"))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Software connection issue detected.\nPlease turn off the device for 10 seconds and turn on again and then start the process again.",  "Failed", PromptAlertWindowButtonEnum.Continue);
                }
                throw;
                
            }
            
            
        }

        protected override bool TryComputeLength(out long length)
        {
            // Returning true with the source length lets HttpClient send a Content-Length header
            // instead of chunked encoding; reading Length needs a seekable stream.
            length = _stream.Length;
            return true;
        }
    }
}
