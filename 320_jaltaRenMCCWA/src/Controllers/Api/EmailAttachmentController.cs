/*
 * Takes files uploaded over HTTP and hands them to the email provider for a conversation, either
 * as attachments or as inline embedded images. It can also return or delete attachments the
 * provider already holds. The two multipart actions write each part to a generated file under the
 * Attachments folder of the configured storage path, reopen it, and queue every named, non-empty
 * file on the provider. They then commit the batch with a single AttachFiles or EmbedFiles call.
 * Their finally blocks clear the provider's queue and delete the written files on success and
 * failure alike. A MessageSizeLimitExceededException becomes a 413 response whose reason phrase is
 * built from a resource string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Web.Http.Results;
using System.Web.Http.Validation.Providers;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;
using EmailAttachmentResponse = Elderix.RenvoVik.Models.EmailAttachmentResponse;
using jaltaRen.MCCWA.Resources;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;

namespace jaltaRen.MCCWA.Controllers.Api
{
    /// <summary>
    /// The queue of files waiting to be attached or embedded lives in the email provider, not in
    /// this controller, so each action pairs its queueing calls with a matching Clear call.
    /// </summary>
    public class EmailAttachmentController : ApiController
    {
        private readonly IEmailProvider mEmailProvider;
        private readonly IHelper mHelper;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IConfigProvider mConfigProvider;

        public EmailAttachmentController(IEmailProvider emailService, IConfigProvider configProvider, IHelper helper, IMessageIndexController messageIndexController)
        {
            this.mEmailProvider = emailService;
            this.mHelper = helper;
            this.mConfigProvider = configProvider;
            this.mMessageIndexController = messageIndexController;
        }

        [HttpPost]
        [ActionName("Attach")]
        public async Task<IEnumerable<EmailAttachmentResponse>> PostMultipartStreamAttach(string conversationId)
        {
            // Each written file's path is added here as soon as it is known, so the finally block
            // can delete it even when a later part or the provider throws.
            var cleanUpList = new List<string>();
            // The check sits outside the try, so a 415 for a non-multipart body is not logged and
            // no cleanup runs.
            if (!Request.Content.IsMimeMultipartContent("form-data"))
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            try
            {
                // The Attachments folder is created on demand, because the multipart provider
                // below writes into it.
                string storagePath = System.IO.Path.Combine(this.mConfigProvider.StoragePath, "Attachments");
                if(!Directory.Exists(storagePath))
                {
                    Directory.CreateDirectory(storagePath);
                }

                // MultipartFormDataStreamProvider saves each file part under a generated local
                // name in storagePath, and ReadAsMultipartAsync must complete before FileData is
                // enumerated.
                var streamProvider = new MultipartFormDataStreamProvider(storagePath);
                await Request.Content.ReadAsMultipartAsync(streamProvider);

                var emailAttachmentResponses = new List<EmailAttachmentResponse>();

                foreach (MultipartFileData fileData in streamProvider.FileData)
                {
                    // The client-supplied name is used only as the display and attachment name;
                    // the bytes on disk are found through LocalFileName.
                    string originalFileName = fileData.Headers.ContentDisposition.FileName;

                    // IE sends fully qualified paths with quotes
                    if (originalFileName.StartsWith("\"") && originalFileName.EndsWith("\""))
                        originalFileName = originalFileName.Trim('"');

                    // If it contains a path separator, scrape everything but the filename out of the path
                    // No paths should ever be sent to the server, but for watever reason they are
                    if (originalFileName.Contains(@"/") || originalFileName.Contains(@"\"))
                    {
                        // Path.GetFileName keeps only the last segment, e.g. C:\docs\report.pdf
                        // becomes report.pdf.
                        originalFileName = Path.GetFileName(originalFileName);
                    }

                    // Need to compensate for quotes in folder names
                    // @" vs just "
                    string localFileName = Path.GetFileName(fileData.LocalFileName.Trim('"'));
                    // localFileName is the generated name, with quotes and any directory part
                    // stripped, re-rooted under storagePath.
                    string combinedFile = Path.Combine(storagePath, localFileName);

                    cleanUpList.Add(combinedFile);
                    // The stream is passed to the provider still open and is not disposed by this
                    // method; only streams for skipped files are disposed.
                    FileStream source = File.OpenRead(combinedFile);
                    long fileLength = source.Length;

                    // Only attach files that have content
                    if (fileLength != 0 && originalFileName.ToLower() != "untitled" && originalFileName != "")
                    {
                        // A 2048-byte part named report.pdf is queued under that name, and the
                        // response pairs "report.pdf" with "report.pdf " followed by whatever
                        // FormattedFileSize returns for 2048.
                        this.mEmailProvider.QueueFileToAttach(conversationId, source, originalFileName);
                        emailAttachmentResponses.Add(new EmailAttachmentResponse
                        {
                            FileName = originalFileName,
                            FormattedFileNameWithSize = string.Format("{0} {1}", originalFileName, this.mHelper.FormattedFileSize(fileLength))
                        });
                    }
                    else
                    {
                        source.Dispose();
                    }
                }

                // If every part was empty, named untitled in any letter case, or had an empty
                // name, the request fails with a generic exception, which the general catch logs
                // and rethrows.
                if (emailAttachmentResponses.Count == 0)
                {
                    throw new Exception("Unable to process any files.");
                }

                // Commit happens once, after all parts are queued, so the whole batch succeeds or
                // fails together here.
                this.mEmailProvider.AttachFiles(conversationId);

                return emailAttachmentResponses;
            }
            catch (MessageSizeLimitExceededException ex)
            {
                Logger.Log(this, Level.Error, string.Format("Error attaching for conversationId {0}: {1}", conversationId, ex));
                // The reason phrase is filled with the configured limit in megabytes and the
                // MessageSize carried on the exception.
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.RequestEntityTooLarge)
                {
                    ReasonPhrase = string.Format(Strings.MessageSizeLimitExceededMegabytes
                                               , Utilities.GetEmailSizeLimitMBytesString()
                                               , ex.MessageSize)
                });
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original exception and its stack trace after logging.
                Logger.Log(this, Level.Error, "Error attaching for conversationId {0}: {1}", conversationId, ex);
                throw;
            }
            finally
            {
                // This runs on success as well, emptying the provider's attach queue, and then
                // deletes every written file, including those already committed.
                this.mEmailProvider.ClearFilesToAttach();
                Utilities.ClearAttachmentsFolder(cleanUpList);
            }
        }

        /// <summary>
        /// Follows the same write, queue and commit flow as the Attach action, but queues inline
        /// images. It adds an optional format check and returns an img tag for each file.
        /// </summary>
        [HttpPost]
        [ActionName("Embed")]
        public async Task<IEnumerable<EmailAttachmentResponse>> PostMultipartStreamEmbed(string conversationId)
        {
            var cleanUpList = new List<string>();
            if (!Request.Content.IsMimeMultipartContent("form-data"))
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            try
            {
                string storagePath = System.IO.Path.Combine(this.mConfigProvider.StoragePath, "Attachments");
                if (!Directory.Exists(storagePath))
                {
                    Directory.CreateDirectory(storagePath);
                }

                var streamProvider = new MultipartFormDataStreamProvider(storagePath);
                await Request.Content.ReadAsMultipartAsync(streamProvider);

                var emailEmbeddedResponses = new List<EmailAttachmentResponse>();

                foreach (MultipartFileData fileData in streamProvider.FileData)
                {
                    string originalFileName = fileData.Headers.ContentDisposition.FileName;

                    // IE sends fully qualified paths with quotes
                    if (originalFileName.StartsWith("\"") && originalFileName.EndsWith("\""))
                        originalFileName = originalFileName.Trim('"');

                    // If it contains a path separator, scrape everything but the filename out of the path
                    // No paths should ever be sent to the server, but for watever reason they are
                    if (originalFileName.Contains(@"/") || originalFileName.Contains(@"\"))
                    {
                        originalFileName = Path.GetFileName(originalFileName);
                    }

                    // Need to compensate for quotes in folder names
                    // @" vs just "
                    string localFileName = Path.GetFileName(fileData.LocalFileName.Trim('"'));
                    string combinedFile = Path.Combine(storagePath, localFileName);

                    cleanUpList.Add(combinedFile);
                    FileStream source = File.OpenRead(combinedFile);
                    long fileLength = source.Length;

                    // Only attach files that have content
                    if (fileLength != 0 && originalFileName.ToLower() != "untitled" && originalFileName != "")
                    {
                        string mimeType = string.Empty;
                        // Each non-blank value of the embedFormat form field must be a prefix of
                        // the MIME type looked up from the file's extension. For example, image
                        // accepts image/png, but a .pdf file throws "Invalid file format
                        // submitted". The break leaves only the inner loop over values.
                        foreach (string key in streamProvider.FormData.AllKeys)
                        {
	                        if (key == "embedFormat")
	                        {
		                        foreach ( string value in streamProvider.FormData.GetValues(key))
		                        {
			                        if (!string.IsNullOrWhiteSpace(value))
			                        {
				                        mimeType = this.mHelper.GetMimeType(Path.GetExtension(originalFileName));
				                        if (mimeType.StartsWith(value))
				                        {
					                        break; // we are fine
				                        }
				                        else
				                        {
					                        // mime types on this file is wrong
					                        source.Dispose();
					                        throw new Exception(string.Format("Invalid file format submitted. File must be of type {0}", value));
				                        }
			                        }
		                        }
	                        }
                        }

                        // CopyTo leaves source positioned at its end, which is why source.Position
                        // is reset before queueing.
                        using (var copyStream = new MemoryStream())
                        {
                            source.CopyTo(copyStream);
                            // continue moves on to the next file part without queueing this one.
                            if (source.Length <= 0)
                            {
                                // do not send files with 0 length
                                continue;
                            }

                            // When no embedFormat value was supplied, mimeType is still empty here
                            // and is looked up from the extension.
                            if (string.IsNullOrEmpty(mimeType))
                            {
                                mimeType = this.mHelper.GetMimeType(Path.GetExtension(originalFileName));
                            }

                            source.Position = 0;
                            // localFileName doubles as the resource id, and the returned img tag
                            // refers to it.
                            this.mEmailProvider.QueueFileToEmbed(conversationId, originalFileName, source, mimeType, localFileName);
                            // The tag text is built literally from the conversation id and the
                            // resource id.
                            string tagValue = $"<img src=\"/MCCWa/email/getimage/{conversationId}*questionmark*resourceId={localFileName}\"/>";

                            // FormattedFileNameWithSize packs the name, the formatted size, a
                            // space, a question mark and the img tag into one string.
                            var emailEmbededContent = new EmailAttachmentResponse
                            {
                                FileName = originalFileName,
                                FormattedFileNameWithSize = string.Format("{0} {1} ?{2}", originalFileName, this.mHelper.FormattedFileSize(fileLength), tagValue)
                            };
                            emailEmbeddedResponses.Add(emailEmbededContent);
                        }

                        
                    }
                    else
                    {
                        source.Dispose();
                    }
                }

                // The same rule applies as for attachments: if no part was queued, the request
                // fails.
                if (!emailEmbeddedResponses.Any())
                {
                    throw new Exception("Unable to process any files. ");
                }

                // Queued images are committed in one call, after all parts are processed.
                this.mEmailProvider.EmbedFiles(conversationId);

                return emailEmbeddedResponses;
            }
            catch (MessageSizeLimitExceededException ex)
            {
				Logger.Log(this, Level.Error, string.Format("Error embedding for conversationId {0}: {1}", conversationId, ex));
				throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.RequestEntityTooLarge)
				{
					ReasonPhrase = string.Format(Strings.MessageSizeLimitExceededMegabytes
											   , Utilities.GetEmailSizeLimitMBytesString()
											   , ex.MessageSize)
				});
            }
            catch (Exception ex)
            {
				Logger.Log(this, Level.Error, "Error embedding for conversationId {0}: {1}", conversationId, ex);
                throw;
            }
            finally
            {
                // Runs on success too, emptying the provider's embed queue and deleting the
                // written files.
                this.mEmailProvider.ClearFilesToEmbed();
                Utilities.ClearAttachmentsFolder(cleanUpList);
            }
        }

        /// <summary>
        /// Decodes a base64 image data URI, writes it to a temporary file and embeds it at once
        /// through EmbedFile, with no queue or commit step.
        /// </summary>
        [HttpPost]
        [ActionName("EmbedDataUri")]
        public EmailAttachmentResponse PostEmbedDataUri([FromBody] DataUriRequest request)
        {
            var cleanUpList = new List<string>();
            try
            {
                // The type group takes the text after data:image/ up to the first semicolon. The
                // data group takes everything after the next comma, up to the last "> in the
                // string. For example, data:image/png;base64,AAAA"> gives type png and data AAAA.
                var regex = System.Text.RegularExpressions.Regex.Match(request.DataURI, @"data:image/(?<type>.+?);(.+?),(?<data>.+)"">");
                string mimeType = regex.Groups["type"].Value;
                var base64Data = regex.Groups["data"].Value;
                var imageDataBytes = Convert.FromBase64String(base64Data);

                var storagePath = Path.Combine(mConfigProvider.StoragePath, "Attachments");
                if (!Directory.Exists(storagePath))
                {
                    Directory.CreateDirectory(storagePath);
                }

                string localFileName;
                using (var stream1 = new MemoryStream(imageDataBytes))
                {
                    // The name has the form COPY_<conversation id>_<ticks><n>, where n is a random
                    // number from 100 to 999. Trim and GetFileName strip quotes and any directory
                    // part.
                    localFileName = Path.GetFileName(("COPY_" + request.ConversationID + "_" + DateTime.Now.Ticks + new Random().Next(100, 1000)).Trim('"'));
                    string combinedFile = Path.Combine(storagePath, localFileName);
                    // The temporary file is deleted in the finally block once the response has
                    // been built.
                    cleanUpList.Add(combinedFile);

                    using (var destinationStream = new FileStream(combinedFile, FileMode.Create, FileAccess.ReadWrite))
                    {
                        byte[] byteArray = new byte[stream1.Length];
                        stream1.Read(byteArray, 0, (int) stream1.Length);
                        destinationStream.Write(byteArray, 0, byteArray.Length);

                        // The captured type becomes both the extension and the MIME subtype, e.g.
                        // png gives name.png and image/png.
                        var originalFileName = localFileName + "." + mimeType;
                        var fileLength = destinationStream.Length;
                        // Write leaves the stream at its end, so it is rewound before EmbedFile
                        // reads it.
                        destinationStream.Position = 0;
                        this.mEmailProvider.EmbedFile(request.ConversationID, originalFileName, destinationStream, "image/" + mimeType, localFileName);
                        string tagValue = $"<img src=\"/MCCWa/email/getimage/{request.ConversationID}*questionmark*resourceId={localFileName}\"/>";

                        return new EmailAttachmentResponse
                        {
                            FileName = originalFileName,
                            FormattedFileNameWithSize = string.Format("{0} {1} ?{2}", originalFileName, this.mHelper.FormattedFileSize(fileLength), tagValue)
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                // request?.ConversationID keeps the log call from throwing when the body did not
                // bind.
                Logger.Log(this, Level.Error, "Error embedding data uri for conversationId {0}: {1}", request?.ConversationID, ex);
                throw;
            }
            finally
            {
                Utilities.ClearAttachmentsFolder(cleanUpList);
            }
        }

        /// <summary>
        /// Rewrites img tags from posted HTML so their images belong to the target conversation. A
        /// tag is used only when the conversation file for its getimage id exists on disk and a
        /// resourceId can be read from it. Output is overwritten on each match, so only the last
        /// usable tag is returned. The result is an empty string when the target conversation file
        /// is absent or nothing matches.
        /// </summary>
        [HttpPost]
        [ActionName("CopyImageUrl")]
        public string PostCopyImageUrl([FromBody] DataUriRequest request)
        {
            string output = "";
            var conversation = new MessageConversation(request.ConversationID, mMessageIndexController, mConfigProvider);
            string conversationIndexFilepath = conversation.GetFilePath();
            if (File.Exists(conversationIndexFilepath))
            {
                // Matches img tags with a single- or double-quoted src, ignoring case.
                var regex = System.Text.RegularExpressions.Regex.Matches(request.DataURI, "(<img[^<]+?src=[\"'].+?[\"'].*?>)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (regex.Count > 0)
                {
                    for (int i = 0; i < regex.Count; i++)
                    {
                        string imgTag = regex[i].Value;
                        // The source conversation id is the text between getimage/ and the first
                        // question mark in the tag.
                        var sourceConversation = new MessageConversation(System.Text.RegularExpressions.Regex.Match(imgTag, "getimage/(.*?)[?]", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Groups[1].Value, mMessageIndexController, mConfigProvider);
                        string sourceFilepath = sourceConversation.GetFilePath();
                        if (File.Exists(sourceFilepath))
                        {
                            // resourceId is the text after resourceId= up to the next quote
                            // character.
                            string resourceId = System.Text.RegularExpressions.Regex.Match(imgTag, "resourceId=(.*?)[\"']", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Groups[1].Value;
                            if (!resourceId.IsNullOrEmpty())
                            {
		            // The resource is copied from the source conversation into the target before
		            // the new tag is built to point at the target.
		            mEmailProvider.CopyResources(conversation, sourceConversation, resourceId, sourceFilepath);
                                string imageTag = @"<img src=""/MCCWa/email/getimage/" + request.ConversationID + "?resourceId=" + resourceId + @"""/>";
                                // Only double-quoted width and height are carried over. Each is
                                // inserted by replacing the closing > of the new tag.
                                string width = System.Text.RegularExpressions.Regex.Match(imgTag, "width=\\\"(.*?)\\\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Groups[1].Value;
                                if (!string.IsNullOrWhiteSpace(width))
                                {
                                    imageTag = imageTag.Replace(">", @" width=""" + width + @""">");
                                }
                                string height = System.Text.RegularExpressions.Regex.Match(imgTag, "height=\\\"(.*?)\\\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Groups[1].Value;
                                if ( !string.IsNullOrWhiteSpace(height))
                                {
                                    imageTag = imageTag.Replace(">", @" height=""" + height + @""">");
                                }
                                output = imageTag;
                            }
                        }
                    }
                }
            }
            return output;
        }


        /// <summary>
        /// Returns a stored attachment looked up by conversation id and file name, sent with an
        /// attachment Content-Disposition. Any invalid model, missing field or unknown file gives
        /// 400.
        /// </summary>
        [HttpPost]
        [ActionName("SingleAttachment")]
        public HttpResponseMessage PostSingleAttachment(EmailAttachmentRequest ear)
        {
            if (ModelState.IsValid && ear != null)
            {
                if (string.IsNullOrEmpty(ear.ConversationId) || string.IsNullOrEmpty(ear.FileName))
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest);
                }

                string name = ear.FileName;
                EmailProvider.EmailAttachmentStream eas = mEmailProvider.GetAttachmentStreamByFileName(ear.ConversationId, name);

                if (eas == null)
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest);
                }

                var msg = new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StreamContent(eas.AttachmentMemoryStream)
                };
                msg.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                {
                    FileName = name
                };
                // The content type comes from the provider's record, not from the requested name.
                msg.Content.Headers.ContentType = new MediaTypeHeaderValue(eas.MimeType);
                return msg;

            }

            return Request.CreateResponse(HttpStatusCode.BadRequest);
        }

        [HttpPost]
        [ActionName("SingleAttachmentRemove")]
        public HttpResponseMessage DeleteSingleAttachment(EmailAttachmentRequest ear)
        {
            if (ModelState.IsValid && ear != null)
            {
                if (string.IsNullOrEmpty(ear.ConversationId) || string.IsNullOrEmpty(ear.FileName))
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest);
                }

                string name = ear.FileName;
                // The provider's boolean result maps to 200 when true and 400 when false.
                return Request.CreateResponse((mEmailProvider.DeleteAttachmentByFileName(ear.ConversationId, name) ? HttpStatusCode.OK : HttpStatusCode.BadRequest));
            }

            return Request.CreateResponse(HttpStatusCode.BadRequest);
        }

        [HttpPost]
        [ActionName("AllAttachmentRemove")]
        public HttpResponseMessage DeleteAllAttachment(string conversationId)
        {
            if (ModelState.IsValid)
            {
                // Only the ModelState check guards this call; conversationId itself is not checked
                // for emptiness here.
                return Request.CreateResponse((mEmailProvider.DeleteAllAttachments(conversationId) ? HttpStatusCode.OK : HttpStatusCode.BadRequest));
            }
            return Request.CreateResponse(HttpStatusCode.BadRequest);
        }
    }
}
