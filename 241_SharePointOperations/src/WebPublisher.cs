/*
 * Uploads, deletes and downloads documents in a named library, and exposes its settings and
 * per-document lists through named row fields. PutDocument and DeleteDocument each build a
 * form-encoded method string, send it through SendRequest and pass the reply to CheckResponse.
 * GetDocument builds a plain document URL instead. Every operation first runs CheckLibrary, which
 * resolves the library name once and caches it until SetLibrary changes the library. Notification
 * overrides call the base class and then forward to an optional PublishSink owner. RowCursor keeps
 * three parallel string lists addressed through one shared cursor.
 */
using System;

namespace SharePointOperations
{
	/// <summary>
	/// Holds per-request text buffers, option flags and parallel document lists between calls.
	/// ResetState clears most of them, but the options and several text fields are kept.
	/// </summary>
	internal sealed class WebPublisher : DirectoryRequestBase
	{
        /// <summary>
        /// Assigned only when the owner is a PublishSink. While it is null, the Notify and Write
        /// overrides reach only the base class.
        /// </summary>
        private PublishSink sink = null;

        /// <summary>
        /// library keeps the name as given to SetLibrary, and libraryName keeps its resolved form.
        /// CheckLibrary and GetLibraryName resolve again only when libraryName is empty.
        /// </summary>
        private TextBuffer library = new TextBuffer();
        private TextBuffer rawEntry = new TextBuffer();
        private TextBuffer subfolder = new TextBuffer();
        private TextBuffer pagingId = new TextBuffer();
        private TextBuffer scope = new TextBuffer();
        private TextBuffer docMetaInfo = new TextBuffer();
        private TextBuffer docComment = new TextBuffer();
        private TextBuffer rowLimit = new TextBuffer();
        private TextBuffer libraryName = new TextBuffer();
        private TextBuffer viewId = new TextBuffer();
        private TextBuffer lastModified = new TextBuffer();
        private bool checkOutToLocal;
        private bool useSoap;
        private int checkInType;
        private InfoCollection info = new InfoCollection();
        /// <summary>
        /// Set by PutDocument just before sending. SendRequest calls yL with the site URL only
        /// while this flag is true, and the flag is cleared after each send.
        /// </summary>
        private bool uploadPending;
        private TextBuffer response = new TextBuffer();
        private TextBuffer requestBody = new TextBuffer();
        private TextBuffer request = new TextBuffer();
        private bool resolveLibraryNames;
        private TextBuffer scratch = new TextBuffer();
        private TextBuffer localFile = new TextBuffer();
        private TextBuffer versionUrl = new TextBuffer();
        /// <summary>
        /// The document lists below are parallel and are read by index through ReadRowField.
        /// DocumentCount reports the length of documentFileNames only.
        /// </summary>
        private bool storeDocumentList;
        private StringList documentFileNames = new StringList();
        private StringList documentFileReferences = new StringList();
        private StringList documentCreated = new StringList();
        private StringList documentModified = new StringList();
        private StringList documentAuthors = new StringList();
        private StringList documentCheckedOutBy = new StringList();
        private StringList documentSourceControlVersions = new StringList();
        private StringList documentIsFolder = new StringList();

        public WebPublisher(object owner, object context)
            : base(owner, context)
        {
            if (owner is PublishSink)
            {
                this.sink = (PublishSink)owner;
            }

            // A DirectoryException thrown during the reset or the default assignments is caught
            // here, so the constructor does not propagate it.
            try
            {
                ResetState();

                resolveLibraryNames = false;

                checkOutToLocal = false;
                useSoap = false;
                // -1 is the starting CheckInType, and ReadRowField reports it as "-1" until a
                // value is set.
                checkInType = -1;
                storeDocumentList = false;
            }
            catch (DirectoryException)
            {
            }
        }

		/// <summary>
		/// Returns the text held in localFile. PutDocument checks it as the local name, SendRequest
		/// passes it to yL, and GetDocument passes it to yo.
		/// </summary>
		public string GetSiteUrl()
		{
			string url = localFile.Lr();
			return url;
		}

		/// <summary>
		/// Resolves and caches the same way CheckLibrary does. For example, with
		/// resolveLibraryNames off, "Dokumente ä" resolves to "Dokumente " because characters above
		/// 0x80 are dropped, and an empty result falls back to the raw library name.
		/// </summary>
		private string GetLibraryName()
		{
			if (libraryName.LZ() == 0)
			{
				ResolveLibraryUrl(library.Lr(), libraryName);
				if (libraryName.LZ() == 0)
				{
					libraryName.Fb(library.Lr());
				}
			}
			string name = libraryName.Lr();
			return name;
		}

		public void SetSiteUrl(string url)
		{
			localFile.Fb(url);
		}

		/// <summary>
		/// Leaves libraryName, versionUrl, docMetaInfo, docComment, rowLimit, lastModified and
		/// every boolean option untouched. A cached library resolution and set options therefore
		/// survive a reset.
		/// </summary>
		public void ResetState()
		{
			localFile.Fb("");
			scratch.Fb("");
			library.Fb("");
			rawEntry.Fb("");
			subfolder.Fb("");
			pagingId.Fb("");
			scope.Fb("");
			info.Clear();
			response.Fb("");
			requestBody.Fb("");
			request.Fb("");
			viewId.Fb("");
			documentFileNames.Lv();
			documentFileReferences.Lv();
			documentCreated.Lv();
			documentModified.Lv();
			documentAuthors.Lv();
			documentCheckedOutBy.Lv();
			documentSourceControlVersions.Lv();
			documentIsFolder.Lv();
			uploadPending = false;

            base.yI();
		}

        /// <summary>
        /// Throws 909 when the reply is empty. When "msg=" is found after position 0, the buffer is
        /// narrowed from just past those four characters to the next newline, and that result
        /// becomes the exception message. A match at position 0 is not treated as an error.
        /// </summary>
        private void CheckResponse(string text)
		{
			if (ym(text) == 0)
			{
				throw new DirectoryException(909, "Request error, empty http response.");
			}

			TextBuffer buffer = new TextBuffer();

			buffer.FK(text);

			int i = buffer.FF("msg=");
			if (i > 0)
			{
				buffer.Qm(i + 4, buffer.QJ('\n', i));
				throw new DirectoryException(909, buffer.Lr());
			}
		}

		/// <summary>
		/// Posts body with a form-encoded content type and passes the reply from oJ() into reply.
		/// The target is U when U is non-empty, and otherwise X followed by the fixed author path.
		/// </summary>
		private void SendRequest(TextBuffer body, TextBuffer reply)
		{
			base.yL();

			Lb(1);
			base.yF(base.yQ());
			base.ym(base.yy());
			// The same content type is set through on and also sent as a raw
			// X-Vermeer-Content-Type header line.
			on("application/x-vermeer-urlencoded");
			oZ("X-Vermeer-Content-Type: application/x-vermeer-urlencoded");
			LI(0);

			yn();
			// Only a send started by PutDocument sets uploadPending. It also needs a non-empty
			// localFile and a null dhx.
			if (this.localFile.LZ() > 0 && dhx == null && uploadPending == true)
			{
                yL(this.GetSiteUrl());
			}
			oJ(body.Lv());

			if (U.LZ() > 0)
			{
				yJ(U.Lr());
				os(2);
			}
			else
			{
				TextBuffer url = new TextBuffer();

				url.Fb(base.X.Lr());
				url.sa("_vti_bin/_vti_aut/author.dll");

				yJ(url.Lr());
				os(2);
			}

			reply.FI(oJ());
			uploadPending = false;
		}

		/// <summary>
		/// Writes text into target and puts a backslash before each '[' or ']' not already preceded
		/// by one. For example, a[1] becomes a\[1\], while a\[1 keeps its single backslash.
		/// Brackets delimit the document and url_list fields in the request strings.
		/// </summary>
		private void EscapeBrackets(string text, TextBuffer target)
		{
			int length = ym(text);
			int i = 0;
			for (; i < length; i++)
			{
				char ch = text[i];
				if (ch == '[' ||
					ch == ']')
				{
					char previous = i > 0 ? text[i - 1] : (char)0;
					if (previous != '\\')
					{
						target.Fd('\\');
					}
				}

				target.Fd(ch);
			}
		}

		/// <summary>
		/// CheckLibrary runs before ValidateFileNames, so a missing library is reported (904) ahead
		/// of an empty local or remote name (908).
		/// </summary>
		public void PutDocument(string remoteName)
		{
			TextBuffer name = new TextBuffer();

			name.Fb(remoteName);
			CheckLibrary();
			ValidateFileNames(GetSiteUrl(), remoteName);

			if (name.LZ() == 0)
			{
				name.Fb(this.GetSiteUrl());
				int backslash = name.FJ('\\');
				int slash = name.FJ('/');
				if (backslash != -1 && backslash > slash)
				{
					name.FU(backslash + 1);
				}
				else if (slash != -1)
				{
					name.FU(slash + 1);
				}
			}

			// Must be set before SendRequest so the local file is passed along with this request.
			uploadPending = true;
			TextBuffer escaped = new TextBuffer();

			EscapeBrackets(name.Lr(), escaped);

			// The body takes the form document=[document_name=<library>/<escaped
			// name>;meta_info=[<docMetaInfo>]], followed by put_option=overwrite, the comment,
			// keep_checked_out=false and a closing newline.
			request.Fb("method=put+document%3a5%2e0%2e2%2e6738&service_name=&document=[document_name=");
			request.Fp(GetLibraryName());
			request.sa("/");
			request.Fp(escaped.Lr());

			request.sa(";meta_info=[");
			request.Fp(docMetaInfo.Lr());
			request.sa("]]&put_option=overwrite&comment=");
            request.Fp(docComment.Lr());

            request.sa("&keep_checked_out=false\n");

            requestBody.Fb(request.Lr());

            // The finally block clears uploadPending even when the send throws, so a later request
            // will not carry the file. CheckResponse runs only after a send that did not throw.
            try
            {
                SendRequest(requestBody, response);
            }
            finally
            {
                uploadPending = false;
            }
			CheckResponse(response.Lr());
		}

		/// <summary>
		/// Sends a url_list holding the single entry &lt;library&gt;/&lt;escaped name&gt;. An empty
		/// remote name throws 908 after the library check.
		/// </summary>
		public override void DeleteDocument(string remoteName)
		{
			CheckLibrary();

			if (remoteName.Length == 0)
			{
				throw new DirectoryException(908, "The remote filename you provided is invalid.");
            }

			TextBuffer escaped = new TextBuffer();

			EscapeBrackets(remoteName, escaped);

			request.Fb("method=remove+documents%3a5%2e0%2e2%2e6738&url_list=[");
			request.Fp(GetLibraryName());
			request.sa("/");
			request.Fp(escaped.Lr());
			request.sa("]");

            SendRequest(request, response);
			CheckResponse(response.Lr());
		}

		/// <summary>
		/// Needs either a non-empty localFile or a non-null dia. When dia is null, the site URL
		/// goes to yo as the destination.
		/// </summary>
		public void GetDocument(string remoteName)
		{
			CheckLibrary();

			if (this.localFile.LZ() == 0 && dia == null)
			{
				throw new DirectoryException(908, "The local filename you provided is invalid.");
			}

			if (remoteName.Length == 0)
			{
				throw new DirectoryException(908, "The remote filename you provided is invalid.");
			}

			base.yL();

			Lb(1);
			base.yF(base.yQ());
			base.ym(base.yy());
			yn();

			if (dia == null)
			{
                yo(this.GetSiteUrl());
			}

			// A stored versionUrl replaces the X + library + "/" + remoteName path. It is used for
			// one download only and is reset with La afterwards. remoteName is not bracket-escaped
			// here.
			if (versionUrl.LZ() == 0)
			{
				request.Fb(base.X.Lr());
				request.Fp(GetLibraryName());
				request.sa("/");
				request.Fp(remoteName);
			}
			else
			{
				request.Fn(versionUrl);
			}

			yJ(request.Lr());
			os(1);

			if (versionUrl.LZ() > 0)
			{
				versionUrl.La();
			}
        }

		/// <summary>
		/// An empty local name is accepted only while dhx is non-null. An empty remote name always
		/// throws 908.
		/// </summary>
		private void ValidateFileNames(string localName, string remoteName)
		{
			if (localName.Length == 0 && dhx == null)
			{
				throw new DirectoryException(908, "The local filename you provided is invalid.");
			}

			if (remoteName.Length == 0)
			{
				throw new DirectoryException(908, "The remote filename you provided is invalid.");
			}
        }

		/// <summary>
		/// Calls yJ() first, then throws 904 when no library is set. The lazy resolution that
		/// follows means the first call may contact the server when resolveLibraryNames is on.
		/// </summary>
		private void CheckLibrary()
		{
			yJ();

			if (library.LZ() == 0)
			{
				throw new DirectoryException(904, "No Library has been specified.");
            }

			if (this.libraryName.LZ() == 0)
			{
				ResolveLibraryUrl(library.Lr(), libraryName);

				if (libraryName.LZ() == 0)
				{
					libraryName.Fb(library.Lr());
				}
			}
        }

		/// <summary>
		/// Only a name that Ie reports as different resets the cached libraryName. Setting the same
		/// name again keeps the earlier resolution.
		/// </summary>
		public void SetLibrary(string name)
		{
			if (Ie(name, this.library.Lr()) != 0)
			{
				this.libraryName.La();
				this.library.Fb(name);
			}
		}

		/// <summary>
		/// With resolveLibraryNames on, name is split at its first "/": the part before it is
		/// matched against the list collection, and the remainder is added to target afterwards.
		/// With it off, target gets only characters with codes 1 through 0x80.
		/// </summary>
		private void ResolveLibraryUrl(string name, TextBuffer target)
		{
			if (resolveLibraryNames)
			{
				TextBuffer listsXml = new TextBuffer();
				TextBuffer path = new TextBuffer();

				TextBuffer title = new TextBuffer();
				TextBuffer viewUrl = new TextBuffer();
				TextBuffer lookup = new TextBuffer();
				TextBuffer rest = new TextBuffer();

				lookup.Fb(name);
				int slash = lookup.FF("/");
				if (slash != -1)
				{
					rest.Fb(name);
					lookup.Qm(0, slash);
					rest.FQ(slash);
				}

				base.yd();

				base.IW("GetListCollection", listsXml);

				yX(this.dlb.Lr());
				path.Fb(listsXml.Lr());
				path.sa("/Lists");

				yG(path.Lr());

				// List entries are addressed one-based as /Lists/[n], hence i + 1. Entries whose
				// DefaultViewUrl has no "/Forms/" after position 0 are cleared and cannot match.
				int count = yF();
				for (int i = 0; i < count; i++)
				{
					path.Fb(listsXml.Lr());
					path.sa("/Lists/[");
					path.Fh(i + 1);
					path.sa("]");

					yG(path.Lr());

					viewUrl.Fb(yU("DefaultViewUrl"));
					title.Fb(yU("Title"));

					if (viewUrl.FF("/Forms/") > 0)
					{
						viewUrl.Qm(0, viewUrl.Fm("/Forms/"));
						viewUrl.FQ(viewUrl.Fm("/") + 1);
					}
					else
					{
						viewUrl.La();
					}

					// The first entry whose Title or trimmed view URL matches the lookup wins, and
					// the loop stops there.
					if (viewUrl.LZ() > 0 && (title.Fy(lookup.Lr()) || viewUrl.Fy(lookup.Lr())))
					{
                        target.Fb(viewUrl.Lr());
						break;
					}
				}
				if (rest.LZ() > 0)
				{
                    target.sa(rest.Lr());
				}
			}
			else
			{
				TextBuffer source = new TextBuffer();

				target.La();
				source.Fb(name);

				int i = 0;
				for (; i < source.LZ(); i++)
				{
					char ch = source.Fe(i);
					if ((ch > 0 && ch <= 0x80))
					{
                        target.Fd(ch);
					}
				}
			}
		}

		/// <summary>
		/// For each known name, the current value is returned when tag.LQ() is true; otherwise the
		/// tag's value is passed into the field. Unknown names go to the base class, and every path
		/// that stores a value ends by returning den.
		/// </summary>
		protected internal override string ReadRowField(RequestContext2 tag)
		{
			if (tag.Ln("RowLimit"))
			{
				if (tag.LQ())
				{
					return rowLimit.Lr();
				}
				else
				{
					rowLimit.Fb(tag.LL());
				}
			}
			else if (tag.Ln("RawEntry"))
			{
				if (tag.LQ())
				{
					return rawEntry.Lr();
				}
				else
				{
					rawEntry.Fb(tag.LL());
				}
			}
			else if (tag.Ln("Subfolder"))
			{
				if (tag.LQ())
				{
					return subfolder.Lr();
				}
				else
				{
					subfolder.Fb(tag.LL());
				}
			}
			else if (tag.Ln("DocMetaInfo"))
			{
				if (tag.LQ())
				{
					return docMetaInfo.Lr();
				}
				else
				{
					docMetaInfo.Fb(tag.LL());
				}
			}
			else if (tag.Ln("DocComment"))
			{
				if (tag.LQ())
				{
					return docComment.Lr();
				}
				else
				{
					docComment.Fb(tag.LL());
				}
			}
			else if (tag.Ln("PagingId"))
			{
				if (tag.LQ())
				{
					return pagingId.Lr();
				}
				else
				{
					pagingId.Fb(tag.LL());
				}
			}
			else if (tag.Ln("Scope"))
			{
				if (tag.LQ())
				{
					return scope.Lr();
				}
				else
				{
					scope.Fb(tag.LL());
				}
			}
			else if (tag.Ln("VersionURL"))
			{
				if (tag.LQ())
				{
					return versionUrl.Lr();
				}
				else
				{
					versionUrl.Fb(tag.Lo());
				}
			}
			else if (tag.Ln("ResolveLibraryNames"))
			{
				if (tag.LQ())
				{
					// string.Concat of a bool yields "True" or "False", and the boolean options
					// below are reported the same way.
					return string.Concat(resolveLibraryNames);
				}
				else
				{
					resolveLibraryNames = tag.Ls();
				}
			}
			else if (tag.Ln("LibraryName"))
			{
				if (tag.LQ())
				{
                    // Reading LibraryName can throw 904, or start a list lookup, because
                    // CheckLibrary resolves the name first.
                    CheckLibrary();
					return libraryName.Lr();
				}
				else
				{
					libraryName.Fb(tag.Lo());
				}
			}
			else if (tag.Ln("ViewId"))
			{
				if (tag.LQ())
				{
					return viewId.Lr();
				}
				else
				{
					viewId.Fb(tag.LL());
				}
			}
			else if (tag.Ln("UseSOAP"))
			{
				if (tag.LQ())
				{
					return string.Concat(useSoap);
				}
				else
				{
					useSoap = tag.Ls();
				}
			}
			else if (tag.Ln("CheckInType"))
			{
				if (tag.LQ())
				{
					return string.Concat(checkInType);
				}
				else
				{
					checkInType = tag.LF();
				}
			}
			else if (tag.Ln("CheckOutToLocal"))
			{
				if (tag.LQ())
				{
					return string.Concat(checkOutToLocal);
				}
				else
				{
					checkOutToLocal = tag.Ls();
				}
			}
			else if (tag.Ln("LastModified"))
			{
				if (tag.LQ())
				{
					return lastModified.Lr() ?? "";
				}
				else
				{
					lastModified.Fb(tag.Lo());
				}
			}
			else if (tag.Ln("StoreDocumentList"))
			{
				if (tag.LQ())
				{
					return string.Concat(storeDocumentList);
				}
				else
				{
					storeDocumentList = tag.Ls();
				}
			}
			else if (tag.Ln("DocumentCount"))
			{
				if (tag.LQ())
				{
					return string.Concat(documentFileNames.Lr());
				}
			}
			else if (tag.Ln("DocumentFileName"))
			{
				if (tag.LQ())
				{
					// Each Document* field checks the index against its own list. For example,
					// with three entries, index 3 or -1 returns den.
					int i = tag.Ld();

					if (i < 0 || i >= documentFileNames.Lr())
					{
						return den;
					}
					else
					{
						return documentFileNames.sa(i);
					}
				}
			}
			else if (tag.Ln("DocumentFileReference"))
			{
				if (tag.LQ())
				{
					int i = tag.Ld();

					if (i < 0 || i >= documentFileReferences.Lr())
					{
						return den;
					}
					else
					{
						return documentFileReferences.sa(i);
					}
				}
			}
			else if (tag.Ln("DocumentCreated"))
			{
				if (tag.LQ())
				{
					int i = tag.Ld();

					if (i < 0 || i >= documentCreated.Lr())
					{
						return den;
					}
					else
					{
						return documentCreated.sa(i);
					}
				}
			}
			else if (tag.Ln("DocumentModified"))
			{
				if (tag.LQ())
				{
					int i = tag.Ld();

					if (i < 0 || i >= documentModified.Lr())
					{
						return den;
					}
					else
					{
						return documentModified.sa(i);
					}
				}
			}
			else if (tag.Ln("DocumentAuthor"))
			{
				if (tag.LQ())
				{
					int i = tag.Ld();

					if (i < 0 || i >= documentAuthors.Lr())
					{
						return den;
					}
					else
					{
						return documentAuthors.sa(i);
					}
				}
			}
			else if (tag.Ln("DocumentCheckedOutBy"))
			{
				if (tag.LQ())
				{
					int i = tag.Ld();

					if (i < 0 || i >= documentCheckedOutBy.Lr())
					{
						return den;
					}
					else
					{
						return documentCheckedOutBy.sa(i);
					}
				}
			}
			else if (tag.Ln("DocumentSourceControlVersion"))
			{
				if (tag.LQ())
				{
					int i = tag.Ld();

					if (i < 0 || i >= documentSourceControlVersions.Lr())
					{
						return den;
					}
					else
					{
						return documentSourceControlVersions.sa(i);
					}
				}
			}
			else if (tag.Ln("DocumentIsFolder"))
			{
				if (tag.LQ())
				{
					int i = tag.Ld();

					if (i < 0 || i >= documentIsFolder.Lr())
					{
						return den;
					}
					else
					{
						return documentIsFolder.sa(i);
					}
				}
			}
			else
			{
				return base.ReadRowField(tag);
			}
			return den;
		}

		/// <summary>
		/// Each Notify override calls the base class first and then the matching sink method, so
		/// the sink sees an event only after base handling completes.
		/// </summary>
		public override void NotifyMessage(int code, string message)
		{
			base.NotifyMessage(code, message);

			if (this.sink != null)
			{
				this.sink.IX(code, message);
			}
		}

		public override void NotifyWarning(int code, string message)
		{
			base.NotifyWarning(code, message);

			if (this.sink != null)
			{
				this.sink.IU(code, message);
			}
		}

		public override void NotifyProgress(int percent)
		{
			base.NotifyProgress(percent);

			if (this.sink != null)
			{
				this.sink.yo(percent);
			}
		}

		public override void NotifyStatusText(int code, string text)
		{
			base.NotifyStatusText(code, text);

			if (this.sink != null)
			{
				this.sink.IW(code, text);
			}
		}

		public override void NotifyCode(int code)
		{
			base.NotifyCode(code);

			if (this.sink != null)
			{
				this.sink.yL(code);
			}
		}

		/// <summary>
		/// The block length comes from die[index].yv(offset), and the call goes through WriteBlock
		/// so the sink receives the same length as the base class.
		/// </summary>
		public override void WriteChunk(int index, long offset, byte[] data)
		{
			WriteBlock(index, offset, die[index].yv(offset), data);
		}

		public override void WriteBlock(int index, long offset, int length, byte[] data)
		{
			base.WriteBlock(index, offset, length, data);

			if (this.sink != null)
			{
				this.sink.G(index, offset, length, data);
			}
		}

		public override void NotifyName(string name)
		{
			base.NotifyName(name);

			if (this.sink != null)
			{
				this.sink.QK(name);
			}
		}

		public override void NotifyFile(byte[] content, string name, string type, string details, bool[] flags)
		{
			base.NotifyFile(content, name, type, details, flags);

			if (this.sink != null)
			{
				this.sink.U(content, name, type, details, flags);
			}
		}
	}

	/// <summary>
	/// Get and Set members act at the shared index without bounds checks, so the index must fall
	/// within the lists.
	/// </summary>
	internal sealed class RowCursor : ICloneable
	{
		private int index;
		private StringList names = new StringList();
		private StringList values = new StringList();
		private StringList extras = new StringList();

		public RowCursor()
		{
			this.index = 0;
		}

		public int GetCount()
		{
			return names.Lr();
		}

		public string GetName()
		{
			return names.sa(this.index);
		}

		public string GetValue()
		{
			return values.sa(this.index);
		}

		public string GetExtra()
		{
			return extras.sa(this.index);
		}

		/// <summary>
		/// The same count goes to all three lists to keep them aligned by position.
		/// </summary>
		public void TrimTo(int count)
		{
			names.Ft(count);
			values.Ft(count);
			extras.Ft(count);
		}

		public void SetIndex(int index)
		{
			this.index = index;
		}

		public void SetName(string name)
		{
			names.QF(this.index, name);
		}

		public void SetValue(string value)
		{
			values.QF(this.index, value);
		}

		/// <summary>
		/// Requests one more slot, then points the cursor at the last one. With two names,
		/// TrimTo(3) is called and the index becomes 2 once names holds three entries.
		/// </summary>
		public void Append()
		{
			TrimTo(GetCount() + 1);
			this.index = GetCount() - 1;
		}

		/// <summary>
		/// MemberwiseClone is shallow, so a clone shares the three StringList instances and only
		/// the index is independent. SetName on either copy changes both.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
