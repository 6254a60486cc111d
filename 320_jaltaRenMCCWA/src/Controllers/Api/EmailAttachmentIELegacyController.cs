/*
 * Receives multipart form-data uploads for a conversation and writes each file part to disk under
 * StoragePath\Attachments. Each saved file is reopened, and files that are non-empty and properly
 * named are queued with the email provider, then committed together by AttachFiles or EmbedFiles.
 * The first file's name and formatted size go back as text/plain, wrapped in ~tag~ markers. The
 * finally blocks clear the provider's queue and delete every saved file, whether the request
 * succeeded or not. Embed also checks the file type against the embedFormat form field and builds
 * an img tag for the inline image.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;
using EmailAttachmentResponse = Elderix.RenvoVik.Models.EmailAttachmentResponse;
using jaltaRen.Storage.Common.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Web.Http;

namespace jaltaRen.MCCWA.Controllers.Api
{
	/// <summary>
	/// This class supports attaching files (MP4, etc.) for which the IELegacyController
	/// cannot be used because it only supports files that can be converted to base64 and
	/// will fail for very large files.
	/// NOTE: This may need to be merged into the IELegacyController if we need the base64
	/// encoding for email.
	/// </summary>
	public class EmailAttachmentIELegacyController : ApiController
	{
		private readonly IEmailProvider mEmailProvider;
		private readonly IHelper mUtility;
		private readonly IConfigProvider mConfigProvider;

		public EmailAttachmentIELegacyController(IEmailProvider emailService, IConfigProvider configProvider,
			IHelper utility)
		{
			mEmailProvider = emailService;
			mUtility = utility;
			mConfigProvider = configProvider;
		}

		[HttpPost]
		[ActionName("Attach")]
		public async System.Threading.Tasks.Task<HttpResponseMessage> PostMultipartStreamAttach(string conversationId)
		{
			// Collects the path of every saved file, skipped ones included, so the finally block
			// can delete them all even after an exception.
			var cleanUpList = new List<string>();
			// This check sits outside the try, so a 415 response is not logged and nothing is
			// cleaned up.
			if (!Request.Content.IsMimeMultipartContent("form-data"))
				throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
			try
			{
				string storagePath = Path.Combine(mConfigProvider.StoragePath, "Attachments");
				if (!Directory.Exists(storagePath))
				{
					Directory.CreateDirectory(storagePath);
				}
				// The provider writes each file part to a generated name inside storagePath while
				// the body is read.
				MultipartFormDataStreamProvider streamProvider = new MultipartFormDataStreamProvider(storagePath);
				// Read the MIME multipart content using the stream provider we just created.
				await Request.Content.ReadAsMultipartAsync(streamProvider);
				var files = new List<EmailAttachmentResponse>();
				foreach (MultipartFileData file in streamProvider.FileData)
				{
					string fileName = file.Headers.ContentDisposition.FileName;
					// Browsers may quote the header value; for example "a.mp4" with its quotes
					// becomes a.mp4.
					if (fileName.StartsWith("\"") && fileName.EndsWith("\""))
					{
						fileName = fileName.Trim('"');
					}
					// A client-side full path such as C:\docs\a.mp4 is reduced to a.mp4.
					if (fileName.Contains(@"/") || fileName.Contains(@"\"))
					{
						fileName = Path.GetFileName(fileName);
					}
					//NOTE: This handling is for IE9 & IFrame uploads, which doesn't strip out the path portion of the file name
					string trimmedLocalPath = Path.GetFileName(file.LocalFileName.Trim('"'));
					string localFilePath = Path.Combine(storagePath, trimmedLocalPath);
					cleanUpList.Add(localFilePath);

					// When the file is queued, this stream is not disposed here but handed to
					// QueueFileToAttach; otherwise it is disposed in the else branch.
					FileStream fs = File.OpenRead(localFilePath);
					long fileSize = fs.Length;
					// Skips zero-length files and names that are empty or "untitled" in any letter
					// case.
					if (fs.Length != 0 && fileName.ToLower() != "untitled" && fileName != "") //No filename, just disregard the following process.
					{
						mEmailProvider.QueueFileToAttach(conversationId, fs, fileName);

						files.Add(new EmailAttachmentResponse
						{
							FileName = fileName,
							FormattedFileNameWithSize = string.Format("{0} {1}", fileName, mUtility.FormattedFileSize(fileSize))
						});
					}
					else
					{
						fs.Dispose();
					}
				}
				// The plain Exception goes to the generic catch, which logs it and rethrows.
				if (files.Count == 0)
				{
					throw new Exception("Unable to process any files.");
				}
				// Runs once after the loop, so all files in the request are attached together; a
				// size overrun thrown here becomes a 413.
				mEmailProvider.AttachFiles(conversationId);
				// Only the first file is reported, even when several were attached.
				string fileNameResponse = files[0].FileName;
				string fileNameSizeResponse = files[0].FormattedFileNameWithSize;

				// Build JS string to return parameters wrapped in separators
				string combinedResult = @"~fileName~" + fileNameResponse + @"~/fileName~"
											+ @"~fileNameSize~" + fileNameSizeResponse + @"~/fileNameSize~";

				// For example ~fileName~a.mp4~/fileName~~fileNameSize~a.mp4 <size>~/fileNameSize~,
				// with size text from FormattedFileSize.
				return new HttpResponseMessage(HttpStatusCode.OK)
				{
					Content = new StringContent(combinedResult, Encoding.UTF8, "text/plain")
				};
			}
			catch (MessageSizeLimitExceededException e)
			{
				Logger.Log(this, Level.Error, string.Format("Error attaching for conversationId {0}: {1}", conversationId, e));
				// The reason phrase combines the configured limit in megabytes with the message
				// size the exception reports.
				throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.RequestEntityTooLarge)
				{
					ReasonPhrase = string.Format(Resources.Strings.MessageSizeLimitExceededMegabytes,
					Utilities.GetEmailSizeLimitMBytesString(), e.MessageSize)
				});
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Error attaching for conversationId {0}: {1}", conversationId, ex);
				throw;
			}
			finally
			{
				// Runs after success too, so the queue is emptied and the disk copies are removed
				// once AttachFiles has finished.
				mEmailProvider.ClearFilesToAttach();
				Utilities.ClearAttachmentsFolder(cleanUpList);
			}
		}

		[HttpPost]
		[ActionName("Embed")]
		public async System.Threading.Tasks.Task<HttpResponseMessage> PostMultipartStreamEmbed(string conversationId)
		{
			// Same flow as Attach; see the notes there for file naming, cleanup and the response
			// shape.
			var cleanUpList = new List<string>();
			if (!Request.Content.IsMimeMultipartContent("form-data"))
				throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
			try
			{
				string storagePath = Path.Combine(mConfigProvider.StoragePath, "Attachments");
				if (!Directory.Exists(storagePath))
				{
					Directory.CreateDirectory(storagePath);
				}
				MultipartFormDataStreamProvider streamProvider = new MultipartFormDataStreamProvider(storagePath);
				// Read the MIME multipart content using the stream provider we just created.
				await Request.Content.ReadAsMultipartAsync(streamProvider);
				var files = new List<EmailAttachmentResponse>();
				foreach (MultipartFileData file in streamProvider.FileData)
				{
					string fileName = file.Headers.ContentDisposition.FileName;
					if (fileName.StartsWith("\"") && fileName.EndsWith("\""))
					{
						fileName = fileName.Trim('"');
					}
					if (fileName.Contains(@"/") || fileName.Contains(@"\"))
					{
						fileName = Path.GetFileName(fileName);
					}
					//NOTE: This handling is for IE9 & IFrame uploads, which doesn't strip out the path portion of the file name
					string trimmedLocalPath = Path.GetFileName(file.LocalFileName.Trim('"'));
					string localFilePath = Path.Combine(storagePath, trimmedLocalPath);
					cleanUpList.Add(localFilePath);

					FileStream fs = File.OpenRead(localFilePath);
					long fileSize = fs.Length;
					if (fs.Length != 0 && fileName.ToLower() != "untitled" && fileName != "") //No filename, just disregard the following process.
					{
						// Stays empty unless an embedFormat value is checked; it is then filled
						// from the file extension before queuing.
						string mimeType = string.Empty;
						// Every non-blank embedFormat value must be a prefix of the MIME type from
						// the extension. For example, a value of image passes when GetMimeType
						// returns image/png for .png. A mismatch disposes the stream and throws,
						// which ends the whole request.
						foreach (string key in streamProvider.FormData.AllKeys)
						{
							if (key != "embedFormat") continue;
							foreach (var val in streamProvider.FormData.GetValues(key))
							{
								if (string.IsNullOrWhiteSpace(val)) continue;

								mimeType = mUtility.GetMimeType(Path.GetExtension(fileName));
								// This break leaves only the inner value loop; the outer key loop
								// continues.
								if (mimeType.StartsWith(val)) break;

								fs.Dispose();
								throw new Exception(string.Format("Invalid file format submitted. File must be of type {0}", val));
							}
						}
						using (var copyStream = new MemoryStream())
						{
							fs.CopyTo(copyStream);
							if (!(fs.Length > 0)) continue;

							if (string.IsNullOrEmpty(mimeType))
							{
								mimeType = mUtility.GetMimeType(Path.GetExtension(fileName));
							}
							// CopyTo leaves fs at its end, so the file is reopened to give
							// QueueFileToEmbed a stream that starts at position zero.
							fs.Dispose();
							fs = File.OpenRead(localFilePath);
							// trimmedLocalPath serves as the resource id, and the same value
							// appears in the img URL built below.
							mEmailProvider.QueueFileToEmbed(conversationId, fileName, fs, mimeType, trimmedLocalPath);

							// Build output values to be returned to IE9
							string img = "<img src=\"/MCCWa/email/getimage/"
									   + HttpUtility.HtmlAttributeEncode(Uri.EscapeDataString(conversationId ?? string.Empty))
									   + "*questionmark*resourceId="
									   + HttpUtility.HtmlAttributeEncode(trimmedLocalPath) + "\"/>";
							var response = new EmailAttachmentResponse()
							{
								FileName = fileName,
								FormattedFileNameWithSize = string.Format("{0} {1} ?{2}", HttpUtility.HtmlEncode(fileName), mUtility.FormattedFileSize(fileSize), img)
							};
							files.Add(response);
						}
					}
					else
					{
						fs.Dispose();
					}
				}
				if (files.Count == 0)
				{
					throw new Exception("Unable to process any files. ");
				}
				// Commits all queued embeds at once; a size overrun here maps to 413 as in Attach.
				mEmailProvider.EmbedFiles(conversationId);
				string fileNameResponse = files[0].FileName;
				string fileNameSizeResponse = files[0].FormattedFileNameWithSize;

				// Build JS string to return parameters wrapped in separators
				string combinedResult = @"~fileName~" + fileNameResponse + @"~/fileName~"
										+ @"~fileNameSize~" + fileNameSizeResponse + @"~/fileNameSize~";

				return new HttpResponseMessage(HttpStatusCode.OK)
				{
					Content = new StringContent(combinedResult, Encoding.UTF8, "text/plain")
				};
			}
			catch (MessageSizeLimitExceededException e)
			{
				Logger.Log(this, Level.Error, string.Format("Error embedding for conversationId {0}: {1}", conversationId, e));
				throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.RequestEntityTooLarge)
				{
					ReasonPhrase = string.Format(Resources.Strings.MessageSizeLimitExceededMegabytes,
					Utilities.GetEmailSizeLimitMBytesString(), e.MessageSize)
				});
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error embedding for conversationId {0}: {1}", conversationId, ex));
				throw;
			}
			finally
			{
				// Clears the embed queue, not the attach queue, then deletes this request's files.
				mEmailProvider.ClearFilesToEmbed();
				Utilities.ClearAttachmentsFolder(cleanUpList);
			}
		}
	}
}
