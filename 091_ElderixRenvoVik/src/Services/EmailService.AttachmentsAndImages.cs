/*
 * Stores attachments and inline images in saved draft email files, and stages image resources for
 * personal and global reply templates. Each edit builds a RebexEmail, finds the draft file through
 * MessageConversation, and runs a load, change and save action under a named mutex with
 * Settings.Default.EmailMutexTimeout, throwing when the lock is not obtained. Streams are staged
 * first in the instance dictionaries mFilesToAttach and mFilesToEmbed, keyed by file name or
 * content id. AttachFiles, EmbedImages or EmbedPersonalReplyTemplateImages then write them into
 * the file, and ClearFilesToAttach and ClearFilesToEmbed close them. InsertImages and
 * EmbedDataUris write uploads to an Attachments folder under the storage path, queue and embed
 * them, then delete the temporary files in their finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Elderix.RenvoVik.Models;
using Rebex.Mail;
using jaltaRen.Framework.Common.Threading;
using Elderix.RenvoVik.Properties;
using IOFile = System.IO.File;
using MessageMediaType = jaltaRen.Storage.Common.Models.MediaType;

namespace Elderix.RenvoVik.Services
{
	public partial class EmailService : MediaServiceBase, IEmailService
	{
		/// <summary>
		/// Removes one attachment by exact name. When the message has attachments but none matches,
		/// it throws FileNotFoundException. With zero attachments the action does nothing and the
		/// method goes on to clear the conversation's attachment index.
		/// </summary>
		public void DeleteAttachmentByFileName(string conversationId, string fileName)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
			var draftConversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
			var filePath = draftConversation.GetFilePath();
			Logger.Log(this, Level.Info, "EmailService: Deleting Attachment {0} for {1}", fileName, filePath);
			// The path is validated before the lock is taken, so a bad draft fails without waiting
			// on the mutex.
			draftConversation.ValidateFilePath();

			// The mutex name comes from the original conversation id, so every method here that
			// edits the same conversation is serialized against this one.
			var mutex = EmailUtilities.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfiguration);

			var updateAction = new Action(() =>
			{
				// The file is loaded inside the lock, so the removal applies to the latest saved
				// copy and not to one read before another writer finished.
				rebexEmail.Load(filePath, conversationId);

				if (rebexEmail.MailMessage.Attachments.Count > 0)
				{
					// The string != comparison is ordinal and case-sensitive, so "Report.pdf" does
					// not match "report.pdf".
					if (rebexEmail.MailMessage.Attachments.All(attachment => attachment.FileName != fileName))
						throw new FileNotFoundException(string.Format("Requested attachment {0} was not found in message {1}", fileName, conversationId));

					rebexEmail.RemoveAttachment(fileName);
					rebexEmail.Save(filePath);
				}
			});

			var success = MutexUtil.AcquireAndAct(
				mutex,
				updateAction,
				Settings.Default.EmailMutexTimeout);

			// A false result means the lock was not obtained in time; the draft file is then left
			// as it was and the caller gets an exception.
			if (!success)
			{
				Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for DeleteAttachmentByFileName", mutex);
				throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutex));
			}

			// The in-memory message decides the index update. Example: two attachments, one
			// removed, count 1, so UpdateAttachments refreshes the list; removing the last one
			// gives count 0 and DeleteAttachments.
			if (rebexEmail.MailMessage.Attachments.Count >= 1)
			{
				draftConversation.UpdateAttachments(rebexEmail.MailMessage);
			}
			else
			{
				draftConversation.DeleteAttachments();
			}
		}

		public void DeleteAllAttachments(string draftId)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
			var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfiguration.StoragePath);
			var filePath = draftConversation.GetFilePath();

			Logger.Log(this, Level.Info, "EmailService: Deleting All Attachments for {0}", filePath);
			draftConversation.ValidateFilePath();

			var mutex = EmailUtilities.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfiguration);

			var updateAction = new Action(() =>
			{
				rebexEmail.Load(filePath, draftId);

				if (rebexEmail.MailMessage.Attachments.Count > 0)
				{
					// RemoveAt(0) repeats until the collection is empty. The file is saved only
					// when there was something to remove.
					while (rebexEmail.MailMessage.Attachments.Count > 0)
					{
						rebexEmail.MailMessage.Attachments.RemoveAt(0);
					}
					rebexEmail.Save(filePath);
				}
			});

			var success = MutexUtil.AcquireAndAct(
				mutex,
				updateAction,
				Settings.Default.EmailMutexTimeout);

			if (!success)
			{
				Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for DeleteAllAttachments", mutex);
				throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutex));
			}

			// The attachment index is cleared even when the file had no attachments to begin with.
			draftConversation.DeleteAttachments();
		}

		/// <summary>
		/// Reads a multipart upload, embeds each usable file in the draft or template as an inline
		/// image, and returns one img tag per embedded file for the client to display.
		/// </summary>
		public async Task<List<string>> InsertImages(string conversationId, HttpContent content, string employeeId)
		{
			// Guid.Parse throws FormatException for a non-GUID employeeId before anything is
			// written to disk.
			var employee = mConfiguration.GetEmployee(Guid.Parse(employeeId));
			mConfiguration.SetCulture(employee);

			//List of files to be deleted
			var cleanUpList = new List<string>();
			var imageList = new List<string>();

			if (!content.IsMimeMultipartContent("form-data"))
			{
				throw new InvalidOperationException("Unsupported media type");
			}

			try
			{
				var storagePath = Path.Combine(mConfiguration.StoragePath, "Attachments");

				if (!Directory.Exists(storagePath))
				{
					Directory.CreateDirectory(storagePath);
				}

				// The provider writes each file part to a generated name under storagePath;
				// FileData then exposes that LocalFileName along with the part's headers.
				var streamProvider = new MultipartFormDataStreamProvider(storagePath);
				await content.ReadAsMultipartAsync(streamProvider);

				//Go through each file loaded into the stream buffer
				foreach (MultipartFileData file in streamProvider.FileData)
				{
					var fileName = file.Headers.ContentDisposition.FileName;

					// Quoted names such as "\"photo.png\"" become photo.png; a name with only one
					// quote is left as it is.
					if (fileName.StartsWith("\"") && fileName.EndsWith("\""))
					{
						fileName = fileName.Trim('"');
					}

					// A client may send a full path; C:\pics\photo.png is reduced to photo.png, so
					// only the extension and base name are used later.
					if (fileName.Contains(@"/") || fileName.Contains(@"\"))
					{
						fileName = Path.GetFileName(fileName);
					}

					var localFileName = Path.GetFileName(file.LocalFileName.Trim('"'));

					var filePath = Path.Combine(storagePath, localFileName);

					cleanUpList.Add(filePath);

					// This stream is not disposed here. A skipped part closes it at once;
					// otherwise it is handed to QueueFileToEmbed and closed by ClearFilesToEmbed
					// in the finally block.
					var fileStream = IOFile.OpenRead(filePath);

					// Empty parts and parts named "untitled" (in any case) or "" are skipped
					// quietly. Skipping becomes an error only when every part is skipped and
					// imageList stays empty.
					if (fileStream.Length == 0 || fileName.ToLower() == "untitled" || fileName == "")
					{
						fileStream.Close();
						continue;
					}

					var embedFormat = string.Empty;

					//Now, validate the embedFormat
					foreach (var key in streamProvider.FormData.AllKeys)
					{
						if (key != "embedFormat") continue;

						foreach (var val in streamProvider.FormData.GetValues(key))
						{
							if (string.IsNullOrWhiteSpace(val)) continue;

							embedFormat = EmailUtilities.GetMimeType(Path.GetExtension(fileName));

							if (embedFormat.StartsWith(val)) break;

							throw new Exception(string.Format("Invalid file format submitted. File must be of type {0}", val));
						}
					}

					using (var fileDataStream = new MemoryStream())
					{
						// The bytes are copied to memory for the base64 preview. CopyTo leaves
						// fileStream at its end, so it is rewound further down before it is
						// queued.
						fileStream.CopyTo(fileDataStream);

						if (fileStream.Length <= 0) continue;

						// embedFormat is still empty when the form had no embedFormat field, so
						// the MIME type falls back to the file extension alone.
						if (string.IsNullOrEmpty(embedFormat))
						{
							embedFormat = EmailUtilities.GetMimeType(Path.GetExtension(fileName));
						}

						// A fresh GUID serves as the content id. It links the returned tag's
						// data-cid to the embedded resource, whose FileName key is this same cid.
						var cid = Guid.NewGuid().ToString();

						fileStream.Position = 0;
						QueueFileToEmbed(conversationId, fileStream, embedFormat, cid);

						var dataArray = Convert.ToBase64String(fileDataStream.ToArray());
						// The tag carries the file bytes as a data URI, so the client can show the
						// image without fetching it again.
						var imgString = @"<img data-cid=""" + cid + @""" src=""data:image/jpeg;base64," + dataArray + @"""/>";
						imageList.Add(imgString);
					} //using MemoryStream
				} //foreach File

				if (imageList.Count == 0)
				{
					throw new Exception("Unable to process any files.");
				}

				// The two template ids write to the employee's in-progress template file, not to a
				// draft. The global template passes true, so it always starts from a freshly
				// emptied in-progress file.
				if (conversationId == "PersonalReplyTemplate")
				{
					EmbedPersonalReplyTemplateImages(employeeId);
				}
				else if (conversationId == "GlobalReplyTemplate")
				{
					EmbedPersonalReplyTemplateImages(employeeId, alwaysClearInProgressFile: true);
				}
				else
				{
					EmbedImages(conversationId);
				}

				return imageList;
			}
			catch (MessageSizeLimitExceededException error)
			{
				Logger.Log(this, Level.Error, string.Format("Error attaching for conversationId {0}: {1}", conversationId, error));
				throw;
			}
			catch (Exception error)
			{
				Logger.Log(this, Level.Error, "Error attaching for conversationId {0}: {1}", conversationId, error);
				throw;
			}
			finally
			{
				// The queued streams are closed before the folder is cleared, so the temporary
				// files are no longer held open when ClearAttachmentsFolder removes them. This
				// runs on success as well, after the embed has already been saved.
				ClearFilesToEmbed();
				ClearAttachmentsFolder(cleanUpList);
			}
		}

		/// <summary>
		/// Each StringModel holds HTML with a data-URI image. The image is decoded, written to a
		/// temporary file, queued and embedded, and its img tag is tagged with the content id. The
		/// same objects are changed in place and returned.
		/// </summary>
		public List<StringModel> EmbedDataUris(string conversationId, StringModel[] dataUris, string employeeId)
		{
			var employee = mConfiguration.GetEmployee(Guid.Parse(employeeId));
			mConfiguration.SetCulture(employee);

			var imageList = new List<StringModel>();

			//List of files to be deleted
			var cleanUpList = new List<string>();

			try
			{
				var storagePath = Path.Combine(mConfiguration.StoragePath, "Attachments");

				if (!Directory.Exists(storagePath))
				{
					Directory.CreateDirectory(storagePath);
				}

				foreach (var dataUri in dataUris)
				{
					// The type is the text between "data:image/" and the first ';', and the data
					// is the text from the next comma up to a double quote. Example: <img
					// src="data:image/png;base64,AAAA"> gives type png and data AAAA. The same
					// pattern runs again on the next line for the data group.
					var fileType = Regex.Match(dataUri.String, @"data:image/(?<type>.+?);(.+?),(?<data>.*?)""").Groups["type"].Value;

					using (var fileDataStream = new MemoryStream(Convert.FromBase64String(Regex.Match(dataUri.String, @"data:image/(?<type>.+?);(.+?),(?<data>.*?)""").Groups["data"].Value)))
					{
						// The name COPY_<conversationId>_<guid> is both the temporary file name
						// and the content id used for the embed and for data-cid.
						var fileName = Path.GetFileName(("COPY_" + conversationId + "_" + Guid.NewGuid().ToString()).Trim('"'));
						var filePath = Path.Combine(storagePath, fileName);
						cleanUpList.Add(filePath);

						var fileDataBytes = new byte[fileDataStream.Length];
						fileDataStream.Read(fileDataBytes, 0, (int)fileDataStream.Length);

						// The created stream stays open and passes to the embed queue; it is
						// rewound so EmbedFile reads from the first byte.
						var fileStream = IOFile.Create(filePath);
						fileStream.Write(fileDataBytes, 0, fileDataBytes.Length);
						fileStream.Position = 0;

						QueueFileToEmbed(conversationId, fileStream, @"image/" + fileType, fileName);
						// Every "<img " in the string gets the same data-cid, which ties the
						// markup to the embedded resource named fileName.
						dataUri.String = dataUri.String.Replace(@"<img ", @"<img data-cid=""" + fileName + @""" ");

						imageList.Add(dataUri);
					} //using MemoryStream
				} //foreach dataUri ref

				// Every input is added exactly once unless an exception is thrown, so this check
				// only guards against a mismatch between the two arrays.
				if (imageList.Count != dataUris.Length)
				{
					throw new Exception("Response array length is different than incoming data uris");
				}

				if (conversationId == "PersonalReplyTemplate")
				{
					EmbedPersonalReplyTemplateImages(employeeId);
				}
				else if (conversationId == "GlobalReplyTemplate")
				{
					EmbedPersonalReplyTemplateImages(employeeId, alwaysClearInProgressFile: true);
				}
				else
				{
					EmbedImages(conversationId);
				}
			}
			catch (Exception error)
			{
				Logger.Log(this, Level.Error, "Error embedding data uri for conversationId {0}: {1}", conversationId, error);
				throw;
			}
			finally
			{
				//Anything saved to the Mime would have already been saved to the BodyParts at this point, so its safe to delete these from the attachments directory
				ClearFilesToEmbed();
				ClearAttachmentsFolder(cleanUpList);
			}
			return imageList;
		}

		/// <summary>
		/// Reloads the saved draft and refreshes the stored attachment content from it. No mutex is
		/// taken here, unlike the editing methods.
		/// </summary>
		public async Task UpdateAttachmentContent(string conversationId)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
			var mc = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);

			rebexEmail.Load(mc.GetFilePath(), conversationId);

			await mc.UpdateAttachmentsContentAsync(rebexEmail.MailMessage);
		}

		#region Attachment List

		/// <summary>
		/// Creates the dictionary on first use. A second stream with an already queued name is
		/// ignored, so the first one wins and the caller still owns the ignored stream. Mimetype is
		/// left empty for AddAttachmentFromStream.
		/// </summary>
		internal void QueueFileToAttach(string conversationId, Stream filestream, string fileName)
		{
			if (mFilesToAttach == null)
			{
				mFilesToAttach = new Dictionary<string, EmailFileResourceInfo>();
			}

			if (mFilesToAttach.ContainsKey(fileName)) return;

			var emailFileResourceInfo = new EmailFileResourceInfo()
			{
				ConversationId = conversationId,
				FileStream = filestream,
				Mimetype = string.Empty,
				FileName = fileName
			};

			mFilesToAttach.Add(fileName, emailFileResourceInfo);
		}

		/// <summary>
		/// Writes every queued stream into the draft as an attachment under the conversation mutex.
		/// It throws when nothing was ever queued; an emptied queue still loads and saves the file.
		/// Entries are appended to the caller's fileList, and that same list is returned.
		/// </summary>
		internal List<EmailAttachmentResponse> AttachFiles(string conversationId, List<EmailAttachmentResponse> fileList)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

			if (mFilesToAttach == null)
			{
				throw new NullReferenceException("No files to attach. Use QueueFileToAttach before calling.");
			}

			var draftConversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
			var filePath = draftConversation.GetFilePath();

			Logger.Log(this, Level.Info, "Attaching Files for {0}", filePath);
			draftConversation.ValidateFilePath();

			var mutex = EmailUtilities.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfiguration);

			var updateAction = new Action(() =>
			{
				rebexEmail.Load(filePath, conversationId);

				foreach (var fileToAttach in mFilesToAttach)
				{
					rebexEmail.AddAttachmentFromStream(fileToAttach.Value.FileStream, fileToAttach.Value.Mimetype,
						fileToAttach.Value.FileName);

					fileList.Add(new EmailAttachmentResponse
					{
						FileName = fileToAttach.Value.FileName,
						FormattedFileNameWithSize = $"{fileToAttach.Value.FileName} {FormattedFileSize(fileToAttach.Value.FileStream.Length)}"
					});
				}

				rebexEmail.Save(filePath);
			});

			var success = MutexUtil.AcquireAndAct(
				mutex,
				updateAction,
				Settings.Default.EmailMutexTimeout);

			if (!success)
			{
				Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for AttachFiles", mutex);
				throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutex));
			}

			// The index is refreshed from the in-memory message only after the lock succeeded and
			// the file was saved.
			draftConversation.UpdateAttachments(rebexEmail.MailMessage);

			return fileList;
		}

		/// <summary>
		/// Errors while closing a stream are logged and passed over, so the remaining streams still
		/// get closed. The dictionary is emptied but kept for reuse.
		/// </summary>
		internal void ClearFilesToAttach()
		{
			if (mFilesToAttach != null && mFilesToAttach.Any())
			{
				foreach (var file in mFilesToAttach)
				{
					try
					{
						file.Value.FileStream.Close();
					}
					catch(Exception error)
					{
						Logger.Log(this, error);
					}
				}

				mFilesToAttach.Clear();
			}
		}

		#endregion

		#region QueueImageInBody

		/// <summary>
		/// Entries are keyed by content id, and FileName is set to that cid, so EmbedFile names
		/// each resource by it. A duplicate cid is ignored.
		/// </summary>
		internal void QueueFileToEmbed(string conversationId, Stream fileStream, string mimetype, string cid)
		{
			if (mFilesToEmbed == null)
			{
				mFilesToEmbed = new Dictionary<string, EmailFileResourceInfo>();
			}

			if (mFilesToEmbed.ContainsKey(cid)) return;

			var emailFileResourceInfo = new EmailFileResourceInfo()
			{
				ConversationId = conversationId,
				FileStream = fileStream,
				Mimetype = mimetype,
				FileName = cid
			};

			mFilesToEmbed.Add(cid, emailFileResourceInfo);
		}

		/// <summary>
		/// Embeds queued image streams into the draft under the conversation mutex, keeping any
		/// resources the file already had.
		/// </summary>
		internal void EmbedImages(string conversationId)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

			if (mFilesToEmbed == null)
			{
				throw new NullReferenceException("No files to embed. Use QueueFilesToEmbed before calling.");
			}

			var draftConversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
			var filePath = draftConversation.GetFilePath();

			Logger.Log(this, Level.Info, "EmailService: Embeding Files for {0}", filePath);
			draftConversation.ValidateFilePath();

			var mutex = EmailUtilities.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfiguration);

			var updateAction = new Action(() =>
			{
				rebexEmail.Load(filePath, conversationId);
				// Existing resources are kept by ContentId.Id, removed while the new images are
				// embedded, and then added back, so old and new inline images both remain in the
				// saved file.
				var replyTemplateEmbededBodyParts = new Dictionary<string, LinkedResource>();
				if (rebexEmail.MailMessage.Resources.Any())
				{
					foreach (var resource in rebexEmail.MailMessage.Resources)
					{
						replyTemplateEmbededBodyParts.Add(resource.ContentId.Id, resource);
					}
					// remove the existing embedded resources, so that when we do EmbedFile
					// it can handle the cids correctly in the source
					rebexEmail.MailMessage.Resources.Clear();
				}

				foreach (var fileToEmbed in mFilesToEmbed)
				{
					// Queued items whose MIME type does not start with "image" (any case) are not
					// embedded; they stay queued until ClearFilesToEmbed closes them.
					if (fileToEmbed.Value.Mimetype.StartsWith("image", StringComparison.OrdinalIgnoreCase))
					{
						rebexEmail.EmbedFile(fileToEmbed.Value.FileStream, fileToEmbed.Value.Mimetype,
							fileToEmbed.Value.FileName);
					}
				}

				// re-add the embedded resources
				foreach (var resource in replyTemplateEmbededBodyParts.Values)
				{
					rebexEmail.MailMessage.Resources.Add(resource);
				}

				rebexEmail.Save(filePath);
			});

			var success = MutexUtil.AcquireAndAct(
				mutex,
				updateAction,
				Settings.Default.EmailMutexTimeout);

			if (!success)
			{
				Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for AttachFiles", mutex);
				throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutex));
			}
		}

		internal void ClearFilesToEmbed()
		{
			if (mFilesToEmbed != null && mFilesToEmbed.Any())
			{
				foreach (var file in mFilesToEmbed)
				{
					try
					{
						file.Value.FileStream.Close();
					}
					catch (Exception error)
					{
						Logger.Log(this, error);
					}
				}

				mFilesToEmbed.Clear();
			}
		}

		#endregion

		#region private helper methods

		/// <summary>
		/// Looks up the newest 50 messages of a case, first leaving out the Sent, DeletedEmail and
		/// Draft folders. When every hit is email, Facebook or Twitter, the newest such hit is
		/// chosen; otherwise the newest SMS, voice or video hit is chosen.
		/// </summary>
		private SearchResultsItem GetReusableEmailConversation(string caseId, Guid siteKey)
		{
			SearchResultsItem reuseEmail = null;
			var searchResultItems = mSearch.SearchQuery($@"{PropertyName.Case}:{caseId};{PropertyName.Folder}:-{FolderNames.Sent} -{FolderNames.DeletedEmail} -{FolderNames.Draft}", siteKey, 0, 50, jaltaRen.MCC.Server.Common.Models.SearchType.Messages, true, 0, new List<Nest.ISort> { new Nest.FieldSort { Field = PropertyName.DateCreated.ToString(), Order = Nest.SortOrder.Descending } }).ToList();
			if (searchResultItems.Any())
			{
				reuseEmail = searchResultItems.All(m => m.Media == MessageMediaType.Email || m.Media == MessageMediaType.Facebook || m.Media == MessageMediaType.Twitter)
					? searchResultItems.First(m => m.Media == MessageMediaType.Email || m.Media == MessageMediaType.Facebook || m.Media ==MessageMediaType.Twitter)
					: searchResultItems.First(m => m.Media == MessageMediaType.Sms || m.Media == MessageMediaType.Voice || m.Media == MessageMediaType.Video);
			}
			else
			{
				// The fallback leaves out only DeletedEmail, so sent messages and drafts can now
				// be picked.
				searchResultItems = mSearch.SearchQuery($@"{PropertyName.Case}:{caseId};{PropertyName.Folder}:-{FolderNames.DeletedEmail}", siteKey, 0, 50, jaltaRen.MCC.Server.Common.Models.SearchType.Messages, true, 0, new List<Nest.ISort> { new Nest.FieldSort { Field = PropertyName.DateCreated.ToString(), Order = Nest.SortOrder.Descending } }).ToList();
				if (searchResultItems.Any())
				{
					reuseEmail = searchResultItems.All(m => m.Media == MessageMediaType.Email || m.Media == MessageMediaType.Facebook || m.Media == MessageMediaType.Twitter)
						? searchResultItems.First(m => m.Media == MessageMediaType.Email || m.Media == MessageMediaType.Facebook || m.Media == MessageMediaType.Twitter)
						: searchResultItems.First(m => m.Media == MessageMediaType.Sms || m.Media == MessageMediaType.Voice || m.Media == MessageMediaType.Video);
				}
				else
				{
					Logger.Log(this, Level.Warning, "Could not find any messages relating to case {0}. Proceeding with the normal flow.", caseId);
				}
			}
			// Returns null when neither query found a message for the case.
			return reuseEmail;
		}

		#endregion

		#region Reply template
		/// <summary>
		/// Appends all of a reply template's resources to the draft under the draft's mutex. The
		/// template file is read inside the action but without a lock of its own.
		/// </summary>
		public void CopyReplyTemplateImages(string conversationId, string replyTemplatePath)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
			var draftConversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
			draftConversation.ValidateFilePath();
			var filePath = draftConversation.GetFilePath();

			var mutex = EmailUtilities.GetMutexNameByConversationId(
				GetOriginalId(draftConversation),
				mMessageIndexController,
				mConfiguration);
			var replyTemplateEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

			var updateAction = new Action(() =>
			{
				rebexEmail.Load(filePath, conversationId);
				replyTemplateEmail.Load(replyTemplatePath, false);
				rebexEmail.MailMessage.Resources.AddRange(replyTemplateEmail.MailMessage.Resources);
				rebexEmail.Save(filePath);
			});

			var success = MutexUtil.AcquireAndAct(
				mutex,
				updateAction,
				Settings.Default.EmailMutexTimeout);
			if (!success)
			{
				Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for CopyReplyTemplateImages", mutex);
				throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutex));
			}
		}

		public void CopyReplyTemplateImagesForPersonalReplyTemplate(string employeeId, string replyTemplatePath)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

			if (mReplyTemplateService.GetPersonalReplyTemplateFolderDirectory(employeeId, out string templateFolderPath, ReplyTemplateMediaType.Email))
			{
				throw new FileNotFoundException("Personal reply template directory doesn't exist");
			}

			// When the in-progress file is missing, an empty message is saved there first so that
			// the Load inside the action has a file to read. This save runs outside the mutex.
			var inProgressPath = Path.Combine(templateFolderPath, ReplyTemplateService.PersonalReplyTemplateInProgress);
			if (!IOFile.Exists(inProgressPath))
			{
				rebexEmail.Save(inProgressPath);
			}
			// The mutex name comes from the sanitized in-progress path, so this method and
			// EmbedPersonalReplyTemplateImages are serialized for the same employee's file.
			var mutex = EmailUtilities.SanitizeFilePath(inProgressPath);
			var replyTemplateEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

			var updateAction = new Action(() =>
			{
				rebexEmail.Load(inProgressPath, false);

				// A missing template file, or any error while loading or copying it, leaves the
				// in-progress file unchanged. Errors are only logged, so the method still returns
				// normally.
				try
				{
					if (IOFile.Exists(replyTemplatePath))
					{
						replyTemplateEmail.Load(replyTemplatePath, false);

						if (replyTemplateEmail.MailMessage.Resources.Count > 0)
						{
							foreach (var resource in replyTemplateEmail.MailMessage.Resources)
							{
								rebexEmail.MailMessage.Resources.Add(resource);
							}
						}
						rebexEmail.Save(inProgressPath);
					}
				}
				catch(Exception error)
				{
					Logger.Log(error);
				}
			});

			var success = MutexUtil.AcquireAndAct(
				mutex,
				updateAction,
				Settings.Default.EmailMutexTimeout);
			if (!success)
			{
				Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for CopyReplyTemplateImagesForPersonalReplyTemplate", mutex);
				throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutex));
			}
		}

		/// <summary>
		/// Embeds queued image streams into the employee's in-progress reply template file rather
		/// than into a draft.
		/// </summary>
		private void EmbedPersonalReplyTemplateImages(string employeeId, bool alwaysClearInProgressFile = false)
		{
			var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

			if (mFilesToEmbed == null)
			{
				throw new NullReferenceException("No files to embed. Use QueueFilesToEmbed before calling.");
			}

			if (mReplyTemplateService.GetPersonalReplyTemplateFolderDirectory(employeeId, out string templateFolderPath, ReplyTemplateMediaType.Email))
			{
				throw new FileNotFoundException("Personal reply template directory doesn't exist");
			}

			var inProgressPath = Path.Combine(templateFolderPath, ReplyTemplateService.PersonalReplyTemplateInProgress);
			// With alwaysClearInProgressFile set, as for GlobalReplyTemplate, an empty message
			// overwrites the file, and any earlier in-progress content is dropped before the new
			// images go in.
			if (!IOFile.Exists(inProgressPath) || (alwaysClearInProgressFile))
			{
				rebexEmail.Save(inProgressPath);
			}
			var mutex = EmailUtilities.SanitizeFilePath(inProgressPath);

			var updateAction = new Action(() =>
			{
				rebexEmail.Load(inProgressPath, false);

				// Unlike EmbedImages, existing resources are not removed and re-added here; the
				// new images are simply appended to the loaded message.
				foreach (var fileToEmbed in mFilesToEmbed)
				{
					if (fileToEmbed.Value.Mimetype.StartsWith("image", StringComparison.OrdinalIgnoreCase))
					{
						rebexEmail.EmbedFile(fileToEmbed.Value.FileStream, fileToEmbed.Value.Mimetype, fileToEmbed.Value.FileName);
					}
				}

				rebexEmail.Save(inProgressPath);
			});

			var success = MutexUtil.AcquireAndAct(
				mutex,
				updateAction,
				Settings.Default.EmailMutexTimeout);

			if (!success)
			{
				Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for EmbedPersonalReplyTemplateImages", mutex);
				throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutex));
			}

		}
		#endregion
	}
}
