/*
 * Uploads up to four images or one MP4 video to Twitter's media/upload endpoint and writes the
 * resulting media ids onto the context row as MediaId#1, MediaId#2 and so on. Execute collects
 * every MediaFilePath value and validates the set. It then sends each file either in one multipart
 * request through UploadSimple, or through UploadChunked, which sends INIT, one APPEND per segment
 * and FINALIZE. Both paths reuse the one ExecutionScope in request and go through SendRequest,
 * which passes this object to U as page handler. CaptureMediaId records media_id_string only while
 * captureMediaId is true, and the chunked path clears that flag after INIT.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Security.Principal;
using System.Text.RegularExpressions;

namespace App.DataAccess

{
    internal class TwitterMediaUpload : ApiOperationBase, IApiOperation, IPageHandler

    {


        public void Execute(ApiContext context)
        {
            this.h = context;

            // mediaIds is recreated on every Execute, so ids from an earlier run are not written
            // again.
            this.mediaIds = new ItemList<string>();

            // Capture the media id from the next response
            this.captureMediaId = true;
        
            // Fill up the temporary list of files
            ItemList<string> files = new ItemList<string>();

            // One scope is created here and reused by every request in this Execute call; after
            // each send it is closed in finally when request.h returns false.
            this.request = new ExecutionScope(base.h.HN());

            for (int index = 0; index < base.h.HN("MediaFilePath"); index++)
            {
                files.Add(base.h.ak("MediaFilePath", index));
            }

            // Validation runs before any upload, so a rejected set of files fails without sending
            // anything.
            this.ValidateFiles(files);

            // Upload each file to Twitter
            for (int index = 0; index < files.V(); index++)
            {
                string path = files.Gs(index);

                MediaFile file = new MediaFile(path);

                // Files whose extension StringUtil.Qh matches with mp4 go through the chunked
                // upload; every other accepted extension is sent in one request.
                if (StringUtil.Qh("mp4", GetMediaType(file.j(), true)))
                {
                    this.UploadChunked(file);
                }
                else
                {
                    this.UploadSimple(file);
                }

            }

            context.HT().HQ("*");

            for (int index = 0; index < this.mediaIds.V(); index++)
            {
                context.HT().Gs("MediaId#" + (index + 1), this.mediaIds.Gs(index));
            }

            context.HG();

        }

        /// <summary>
        /// Perform the upload of an image file in a single request.
        /// </summary>
        /// <param name="file">file</param>
        private void UploadSimple(MediaFile file)
        {
            // The boundary comes from StringUtil.Qe on the format {0} and a fixed text; the same
            // boundary must appear in the header, the footer and the ContentType value.
            string format = "{0}";

            string boundary = StringUtil.Qe(format,

                "XUlPV_AtI1-uGU0dtt-ebGl0zL9pZudYnaI8t6v");

            MultipartBuilder builder = new MultipartBuilder();

            FileReader reader = null;

            byte[] content = new byte[(int)file.Y()];

            try
            {
                reader = new FileReader(file);

                reader.Rp(content);
            }
            catch (System.IO.FileNotFoundException)
            {
                throw ApiErrorFactory.U("500", "File not found.");
            }
            catch (System.IO.IOException)
            {
                // Handles any other IOException; the FileNotFoundException clause above must stay
                // first, because it derives from IOException and C# rejects the reverse order.
                throw ApiErrorFactory.U("500", "Could not read the file.");
            }
            finally
            {
                ((object)reader as IDisposable)?.Dispose();
            }

            // The body starts with CRLF and --boundary, then a form-data header that names the
            // part media with an octet-stream type, then a blank line and the file bytes. It
            // closes with CRLF, --boundary-- and CRLF.
            string headerFormat = "\r\n--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; \r\nContent-Type: {2}\r\n\r\n" + "";

            string header = StringUtil.Qe(headerFormat, boundary, "media", "application/octet-stream" + "");

            string footer = "\r\n--" + boundary + "--\r\n" + "";


            byte[] headerBytes = System.Text.Encoding.UTF8.GetBytes(header);

            byte[] footerBytes = System.Text.Encoding.UTF8.GetBytes(footer);

            builder.Tw(headerBytes, 0, headerBytes.Length);

            builder.Tw(content, 0, content.Length);

            builder.Tw(footerBytes, 0, footerBytes.Length);

            byte[] body = builder.q();



            this.request.P(body);

            this.request.p("ContentType", "multipart/form-data; boundary = " + boundary);

            try
            {
                this.SendRequest(this.request);
            }
            catch (System.Exception ex)
            {
                throw new ApiException(StringUtil.hK(ex));
            }
            finally
            {
                bool closed = this.request.h();

                if (!closed)
                {
                    this.request.L();
                }

            }
        }


        /// <summary>
        /// Perform the chunked upload of a video file.
        /// </summary>
        /// <param name="file">file</param>
        private void UploadChunked(MediaFile file)
        {
            string format = "{0}";

            // Stored in the field because each APPEND body in the loop below is built from it.
            this.boundary = StringUtil.Qe(format,

                "XUlPV_AtI1-uGU0dtt-ebGl0zL9pZudYnaI8t6v");

            string fileName = file.j();

            MultipartBuilder builder = new MultipartBuilder();

            FileReader reader = null;

            byte[] content = new byte[(int)file.Y()];

            long totalBytes = content.Length;

            // Rejects files over maxVideoSize, which is 15 * 1024 * 1024 = 15,728,640 bytes; the
            // message divides that by 1,048,576 and so reads 15MBytes.
            bool check = totalBytes <= this.maxVideoSize;

            if (!check)
            {
                throw ApiErrorFactory.U("500", "Video file can't be longer than: " + (this.maxVideoSize / 1048576) + "MBytes");
            }

            try
            {
                // Only opening the reader is guarded here. Read errors in the loop below are
                // wrapped as ApiException there, and the reader is disposed either in the loop's
                // finally or in the INIT catch.
                reader = new FileReader(file);
            }
            catch (System.IO.FileNotFoundException)
            {
                throw ApiErrorFactory.U("500", "File not found.");
            }

            // With extensionOnly false, an mp4 name yields video/mp4 as the media_type.
            string mediaType = GetMediaType(file.j(), false);

            ResultRow row = base.h.Ha();

            StringUtil.iW(base.h.HN(), row, false);

            this.requestParams = new RequestParams();

            // INIT sends command, media_type and total_bytes as parameters; a 5,000,000 byte file
            // sends total_bytes 5000000.
            this.requestParams.c("command", CommandInit);

            this.requestParams.c("media_type", mediaType);

            this.requestParams.c("total_bytes", totalBytes + "");

            try
            {
                this.SendRequest(this.request);
            }
            catch (System.Exception ex)
            {
                ((object)reader as IDisposable)?.Dispose();
                throw new ApiException(StringUtil.hK(ex));
            }
            finally
            {
                check = this.request.h();

                if (!check)
                {
                    this.request.L();
                }
            }

            // Perform the rest of the appends
            int segmentIndex = 0;

            // Index read
            int bytesRead = 0;

            // Bytes read for a segment, after the read from the stream
            int segmentLength = 0;

            // ValidateFiles rejects an mp4 in any set of two to four files and rejects any set
            // larger than four, so a chunked upload only runs for a single file. Entry 0 is
            // therefore the first id CaptureMediaId added during this Execute.
            string mediaId = this.mediaIds.Gs(0);

            // Update the number of bytes read
            bytesRead += segmentLength;



            // Allocate memory for the segment of 2MB
            long bufferSize = this.segmentSize;

            // bytesRead is still 0 here, so the buffer is 2 MB unless the whole file fits in less:
            // a 1,000,000 byte file gets a 1,000,000 byte buffer, and a 5,000,000 byte file gets a
            // 2,097,152 byte one.
            check = totalBytes - bytesRead > this.segmentSize;

            if (!check)
            {
                bufferSize = totalBytes;
            }

            byte[] buffer = new byte[(int)bufferSize];

            try
            {
                // Send segments of 2MB each
                while ((segmentLength = reader.Rp(buffer)) > 0)
                {
                    // Each segment starts from a fresh builder and empty requestParams, so the
                    // APPEND fields travel only in the multipart body; captureMediaId is cleared
                    // so these responses add no ids.
                    builder = new MultipartBuilder();

                    this.requestParams = new RequestParams();

                    this.captureMediaId = false;

                    // The body is assembled as four form-data parts in this order, each separated
                    // by --boundary: command with the text APPEND, then media_id, then
                    // segment_index, then media with a filename and octet-stream type.
                    string commandFormat = "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"";

                    string text = StringUtil.Qe(commandFormat, this.boundary, "command");

                    string commandPart = text;

                    string mediaIdFormat = "\r\n\r\nAPPEND\r\n--{0}\r\nContent-Disposition: form-data; name=\"{1}\"";

                    text = commandPart + StringUtil.Qe(mediaIdFormat, this.boundary, "media_id");

                    string mediaIdPart = text;

                    string segmentFormat = "\r\n\r\n{0}\r\n--{1}\r\nContent-Disposition: form-data; name=\"{2}\"";

                    text = mediaIdPart + StringUtil.Qe(segmentFormat, mediaId, this.boundary, "segment_index");

                    string segmentPart = text;

                    string mediaFormat = "\r\n\r\n{0}\r\n--{1}\r\nContent-Disposition: form-data; name=\"{2}\"; filename=\"{3}\"; \r\nContent-Type: {4}\r\n\r\n" + "";

                    text = segmentPart + StringUtil.Qe(mediaFormat, segmentIndex + "", this.boundary, "media", fileName, "application/octet-stream" + "");

                    string footer = "\r\n--" + this.boundary + "--\r\n" + "";

                    byte[] headerBytes = System.Text.Encoding.UTF8.GetBytes(text);

                    byte[] footerBytes = System.Text.Encoding.UTF8.GetBytes(footer);

                    builder.Tw(headerBytes, 0, headerBytes.Length);

                    // Only segmentLength bytes of the buffer are written, so a short final read
                    // does not send the unused tail of the buffer.
                    builder.Tw(buffer, 0, segmentLength);

                    builder.Tw(footerBytes, 0, footerBytes.Length);

                    byte[] body = builder.q();


                    this.request.P(body);

                    this.request.p("ContentType", "multipart/form-data; boundary = " + this.boundary);

                    // A new array is allocated for the next read instead of refilling the one just
                    // passed to the builder.
                    buffer = new byte[(int)bufferSize];

                    segmentIndex++;


                    try
                    {
                        this.SendRequest(this.request);
                    }
                    catch (System.Exception ex)
                    {
                        throw new ApiException(StringUtil.hK(ex));
                    }

                    finally
                    {
                        check = this.request.h();

                        if (!check)
                        {
                            this.request.L();
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                throw new ApiException(StringUtil.hK(ex));
            }
            finally
            {
                ((object)reader as IDisposable)?.Dispose();
            }

            // Send the final signal to Twitter
            this.request.P(null);

            // The body was cleared on the line above and the ContentType is cleared here, so
            // FINALIZE goes out with parameters only.
            this.request.p("ContentType", null);

            this.requestParams = new RequestParams();

            this.requestParams.c("command", CommandFinalize);

            this.requestParams.c("media_id", mediaId);

            // Kept false so the FINALIZE response adds no id.
            this.captureMediaId = false;


            try
            {
                this.SendRequest(this.request);
            }
            catch (System.Exception ex)
            {
                throw new ApiException(StringUtil.hK(ex));
            }

            finally
            {
                check = this.request.h();

                if (!check)
                {
                    this.request.L();
                }
            }


        }



        private void SendRequest(ExecutionScope scope)
        {
            // Every upload call posts to the same media/upload.json path under uploadBaseUrl, and
            // t runs before e.
            string url = this.uploadBaseUrl + "media/upload.json";

            // Add the required headers
            this.t();

            // Send the request
            this.e(scope, "POST", url, this.requestParams);

            this.U(scope.O(), "/json", this);
        }

        public String GetDescription() { String description = null; return description; }

        public void CaptureMediaId(ApiContext context)
        {
            // Only rows seen while the flag is true add their media_id_string to mediaIds.
            if (this.captureMediaId)
            {
                ResultRow row = context.HT();

                this.mediaIds.Add(row.Hk("media_id_string"));

                return;
            }
        }

        public void OnItemsParsed(ItemList<ResultRow> items)
        {

        }

        private string GetMediaType(string fileName, bool extensionOnly)
        {
            string extension = "";

            // dot > 0 ignores a dot in the first position, so a name such as .png yields an empty
            // extension.
            int dot = fileName.LastIndexOf('.');

            if (dot > 0)
            {
                extension = TextUtil.A(fileName, dot + 1);
            }

            string result;

            // With extensionOnly the raw extension is returned. Otherwise an extension that
            // StringUtil.Qh matches with mp4 gives video/mp4, and any other gives image/ plus the
            // extension as written, so photo.PNG gives image/PNG.
            if (extensionOnly)
            {
                result = extension;
            }
            else
            {
                // Image formats accepted
                string[] formats = new string[] { "mp4", "JPG", "PNG", "GIF", "WEBP" };

                string[] list = formats;

                for (int index = 0; index < list.Length; index++)
                {
                    if (StringUtil.Qh(extension, "mp4"))
                    {
                        result = "video/mp4";
                        return result;
                    }
                }

                result = "image/" + extension;
            }

            return result;

        }

        private bool IsSupportedFormat(string fileName)
        {
            string extension = "";

            int dot = fileName.LastIndexOf('.');

            if (dot > 0)
            {
                extension = TextUtil.A(fileName, dot + 1);
            }


            // The extension is compared with each entry through StringUtil.Qh; the first match
            // returns true, and no match returns false.
            string[] formats = new string[] { "JPG", "PNG", "GIF", "WEBP", "mp4" };

            string[] list = formats;

            bool supported;

            for (int index = 0; index < list.Length; index++)
            {
                if (StringUtil.Qh(list[index], extension))
                {
                    supported = true;
                    return supported;
                }
            }

            return false;
        }
        private void ValidateFiles(ItemList<string> files)
        {
            string extension = "";

            int index;

            // Zero files pass with no checks. One file needs only a supported format, so a lone
            // mp4 or GIF is accepted. Two to four files must all be supported and none may be mp4
            // or GIF, and five or more are rejected.
            if (files.V() == 1)
            {
                if (!this.IsSupportedFormat(files.Gs(0)))
                {
                    throw ApiErrorFactory.U("500", "Only JPG, PNG, GIF, WEBP, MP4 format are supported!");
                }
            }
            else if (files.V() <= 1)
            {

            }
            else
            {
                if (files.V() <= 4)
                {
                    for (index = 0; index < files.V(); index++)
                    {
                        if (!this.IsSupportedFormat(files.Gs(index)))
                        {
                            throw ApiErrorFactory.U("500", "Only JPG, PNG, GIF, WEBP, MP4 format are supported!");
                        }

                        extension = this.GetMediaType(files.Gs(index), true);

                        if (StringUtil.Qh(extension, "mp4") || StringUtil.Qh(extension, "GIF"))
                        {
                            throw ApiErrorFactory.U("500", "You may include up to 4 photos or 1 animated GIF or 1 video in a Tweet!");
                        }

                    }
                }
                else
                {
                    throw ApiErrorFactory.U("500", "Provide up to four images or only one video!");
                }
            }


        }


        //Define constants
        private string uploadBaseUrl = "https://upload.twitter.com/1.1/";

        // 15MB
        private readonly int maxVideoSize = 1024 * 1024 * 15;

        // 2MB
        private readonly int segmentSize = 1024 * 1024 * 2;

        /// <summary>
        /// True while responses should add media ids; Execute sets it, and the chunked path clears
        /// it after INIT.
        /// </summary>
        private bool captureMediaId;

        /// <summary>
        /// Filled in the order ids are captured and written out as MediaId#n at the end of Execute.
        /// </summary>
        private ItemList<string> mediaIds;

        private RequestParams requestParams = new RequestParams();

        // Multipart boundary
        private string boundary;

        // Request used for all upload calls
        internal ExecutionScope request;

        public TwitterMediaUpload(): base() { }

        private static string CommandInit = "INIT";
        private static string CommandAppend = "APPEND";
        private static string CommandFinalize = "FINALIZE";
    }
}
