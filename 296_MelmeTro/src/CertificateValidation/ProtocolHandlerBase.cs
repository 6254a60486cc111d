/*
 * Answers named settings by reading or writing per-handler buffers, writes log text to a file,
 * runs a configured transform pipeline, and keeps per-session key and signature state. It also
 * holds a static cipher-suite registry with selection and MAC or cipher wrappers, plus TLS helpers
 * for labels, alert names and distinguished-name parsing. A setting passes through
 * XmlSignatureContext.ResolveTransformElement, then ProtocolHandlerBase's version, then the base
 * class, and each level handles its own names and forwards the rest. Suites register themselves
 * while the type is initialized; lookups by id return initialized clones, while SelectSuite
 * returns the registered instances.
 */
using System;
using System.Collections;
using System.Data.SqlTypes;



using System.Data.Common;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

namespace CertificateValidation
{
    /// <summary>
    /// Adds the "LogFile", "Transform" and "TransformOptions" settings on top of the base
    /// processor, and passes itself as the OutputSink it implements.
    /// </summary>
    internal class ProtocolHandlerBase : NamespaceProcessor, OutputSink
    {
        /// <summary>
        /// WriteLog writes nothing unless this returns true, that is, unless logFile.V() is
        /// positive.
        /// </summary>
        public bool HasBufferedData() // True if logging
        {
			bool isLogging = logFile.V() > 0;
			return isLogging;
        }

		/// <summary>
		/// Reads back the log path. The base ResolveTransformElement serves "LogFile" reads from
		/// here.
		/// </summary>
		public



			string

			GetOutputSink()
		{
			string

				path

				=

				logFile.t();
			return

				path;
		}

		/// <summary>
		/// Receives the "LogFile" value. XmlSignatureContext hides this method rather than
		/// overriding it, so the base "LogFile" branch still reaches this version.
		/// </summary>
		public



			void

			ParseNamespaces(string

				path)
		{


			logFile.fT(path);
		}

		/// <summary>
		/// Both Send methods only log. This one also writes the line end after the text.
		/// </summary>
		public



			void

			SendEncrypted(string

				text)
		{


			this.WriteLog(text, true);
		}

		public



			void

			SendPlain(string

				text)
		{


			this.WriteLog(text, false);
		}

		/// <summary>
		/// Configures a new pipeline with the type and option before any input reaches it, then
		/// hands the pipeline's GetOutputSink value to result.
		/// </summary>
		public void AppendTransformResult(string input, string

			transformType, string

			transformOption, TextBuffer

			result)
		{
			// Input counts as short when vH gives less than 256 and IndexOfText finds no '<' from
			// position 0. Any '<' always sends the input down the StartInput path.
			bool isShortValue = this.vH(input) < 256 && this.IndexOfText(input, "<", 0) < 0;
			TransformPipeline pipeline = new TransformPipeline();
			pipeline.HasPrefixText(transformType, transformOption);
			if (isShortValue)
			{

				pipeline.Execute(input);
			}
			else
			{


				pipeline.StartInput(input, true);
			}

			result.fT(pipeline.GetOutputSink());
		}

		/// <summary>
		/// base.ResetState runs first, and the handler then passes itself to SetOutputSink.
		/// </summary>
		public override void ResetState()
		{
			base.ResetState();
			this.SetOutputSink(this);
		}

		public virtual void ProcessPendingInput()
		{
		}

		/// <summary>
		/// C# runs a derived class's field initializers before this base constructor, so an
		/// overriding ResetState called here already sees its own fields. XmlSignatureContext's
		/// override therefore runs here and again in its own constructor.
		/// </summary>
		public ProtocolHandlerBase(object owner, object context) :
			base(owner, context)
        {
            // A CanonicalizationException from the reset is swallowed, so construction succeeds
            // even if the reset fails partway.
            try
            {   
				this.ResetState();
            }
            catch (CanonicalizationException)
            {
                // Do nothing. This is just a precaution.
            }
        }


        /// <summary>
        /// Most setting names are handled in pairs. When setting.t() is true the current value is
        /// returned. Otherwise setting.V() is stored and Constants.dhl is returned. Names not
        /// matched here go to the base class.
        /// </summary>
        protected internal override string ResolveTransformElement(ConfigurationSource setting)
        {
        	if

						(setting.rH("Transform") && !setting.




						t())
			{
						TextBuffer

						transformType

						=

						new
						TextBuffer();
						TextBuffer

						transformOption

						=

						new
						TextBuffer();
				// The type and option come from the stored "TransformOptions" value in auxBuffer,
				// so that setting must be written before "Transform" is applied.
				this.ParseTransformOptions(transformType, transformOption);
				// This catches a list whose first entry is empty, such as ",B", which passes the
				// count check in ParseTransformOptions.
				if
						(transformType.




						V() == 0)
				{
					throw new
						CanonicalizationException(602,
						"Transform type must not be empty");
				}
				// The setting's own value is the input, and the result is both written to and read
				// back from scratchBuffer.
				AppendTransformResult(setting.V(), transformType.

						t(), transformOption.

						t(), scratchBuffer);
				return

						scratchBuffer.t();
			}
			else


			if

						(setting.rH("TransformOptions") && setting.




						t())
			{
				return

						auxBuffer.t();
			}
			else if

						(setting.rH("TransformOptions"))
			{





				// Stores the raw comma-separated text. It is split again on each later "Transform"
				// call.
				auxBuffer.fT(setting.V());
				return

						Constants.dhl;
			}
			else


			if

						(setting.rH("LogFile") && setting.




						t())
			{
				return
						GetOutputSink();
			}
			else



			if

						(setting.rH("LogFile"))
			{




						ParseNamespaces(setting.V());
				return
						Constants.dhl;
			}
			else
			{
				return

						base.ResolveTransformElement(setting);
			}
		}

		/// <summary>
		/// Opens a new FileWriteStream on logFile.t() on every call. Any exception while writing is
		/// swallowed, so a logging failure never reaches SendPlain or SendEncrypted callers.
		/// </summary>
		private void WriteLog(string text, bool

			appendLineEnd)
		{


			FileWriteStream stream = null;

			if (!HasBufferedData())


			{


			}
			else
			{


				try
				{
					// The stream variable stays null if this constructor throws, and the finally
					// block then skips the stream.
					stream = new

						FileWriteStream(logFile.t(),
						true);
					stream.vH(StringUtil.re(text));
					if
						(appendLineEnd)
					{
						stream.vH(Constants.dho);
					}
					stream.vM();
				}
				catch
					(Exception)
				{
				}
					finally
				{
					// Makes one last call, vk, on any stream that was opened and ignores its
					// errors, so that call cannot replace or hide the outcome.
					if

						(stream != null)
					{
						try
						{
							stream.vk();


							stream = null;
						}
						catch
							(Exception)
						{


						}
					}
				}
			}
		}

		/// <summary>
		/// Splits auxBuffer on ','. Entry 0 goes to transformType and entry 1, if present, to
		/// transformOption. Extra entries are ignored, so "A,B,C" gives type "A" and option "B".
		/// </summary>
		private void ParseTransformOptions(TextBuffer transformType, TextBuffer

			transformOption)
		{


			StringList options = new StringList();
			transformType.q();
			transformOption.q();

			this.SplitIntoList(auxBuffer.t(), ",", options);

			// An empty list raises code 602, the same code and text used in
			// ResolveTransformElement.
			if (options.fp() == 0)


			{


				throw new
					CanonicalizationException(602,
					"Transform type must not be empty");


			}

			transformType.fT(options.fM(0));

			// With a single entry such as "A", transformOption keeps whatever q() left in it.
			if (options.fp() > 1)
			{
				transformOption.fT(options.fM(1));
			}
		}

		/// <summary>
		/// Holds the log path. It is read by HasBufferedData, GetOutputSink and WriteLog.
		/// </summary>
		private TextBuffer

			logFile =

			new
			TextBuffer();
	}


	/// <summary>
	/// Holds the key material for a pending connection. SessionState owns one instance and clears
	/// it on reset unless told to keep it.
	/// </summary>
	internal sealed class PendingConnectionState : XmlWriterBase
	{
		public bool IsActive;

		public TextBuffer ClientMacSecret = new TextBuffer();

		public TextBuffer ServerMacSecret = new TextBuffer();

		public TextBuffer ClientKey = new TextBuffer();

		public TextBuffer ServerKey = new TextBuffer();

		public TextBuffer ClientIv = new TextBuffer();

		public TextBuffer ServerIv = new TextBuffer();

		public TextBuffer MasterSecret = new TextBuffer();

		public TextBuffer KeyBlock = new TextBuffer();

		public TextBuffer SequenceBuffer = new TextBuffer();

		public PendingConnectionState()
		{
			this.GetOutputSink();
		}

		/// <summary>
		/// Clear all values
		/// </summary>
		public void GetOutputSink()
		{
			// Runs from the constructor and from SessionState.ResetState. It touches eight buffers
			// and sets IsActive to false; SequenceBuffer is not among them.
			ClientMacSecret.q();
			ServerMacSecret.q();
			ClientKey.q();
			ServerKey.q();
			ClientIv.q();
			ServerIv.q();
			MasterSecret.q();
			KeyBlock.q();
			IsActive = false;
		}
	}


	/// <summary>
	/// Per-session buffers, labels, message log and pending key state. XmlSignatureContext keeps
	/// signature ID, signature XML, key info and key name values here.
	/// </summary>
	internal sealed class SessionState : XmlWriterBase
	{
		private TextBuffer extraBuffer = new TextBuffer();

		public TextBuffer ReadBuffer = new TextBuffer();

		public TextBuffer ClientLabel = new TextBuffer();

		public TextBuffer ServerLabel = new TextBuffer();

		public TextBuffer WriteBuffer = new TextBuffer();

		public TextBuffer HandshakeBuffer = new TextBuffer();

		public ObjectList MessageLog = new ObjectList();

		public PendingConnectionState PendingState = new PendingConnectionState();

		public SessionState()
		{
			Reset();
		}

		public void Reset()
		{
			ResetState(false);
		}

		/// <summary>
		/// Both labels are reloaded from XmlWriterBase constants on every reset. With
		/// keepPendingState true, PendingState keeps its secrets and IsActive flag.
		/// </summary>
		public void ResetState(bool keepPendingState)
		{
			ReadBuffer.q();
			ClientLabel.fT(XmlWriterBase.C14NName);
			ServerLabel.fT(XmlWriterBase.RsaSha1Name);
			WriteBuffer.q();
			HandshakeBuffer.q();
			MessageLog.Clear();
			if (!keepPendingState)
			{
				PendingState.GetOutputSink();
			}
		}
	}


    /// <summary>
    /// Adds signature settings on top of ProtocolHandlerBase, stores their values in its
    /// SessionState, and forwards codes and notifications to a UHQ owner if there is one.
    /// </summary>
    internal sealed class XmlSignatureContext : ProtocolHandlerBase
	{
		private int state;

		private int signatureRelationship;

		private SessionState session =

			new
			SessionState();
		private StringList names =

			new
			StringList();
		private TextBuffer currentPath =

			new
			TextBuffer();
		private Ucy auxState =

			new
			Ucy();

		private ObjectList references =

			new
			ObjectList();
		/// <summary>
		/// Stays null unless the owner passed to the constructor is a UHQ. OnIgnoredCode and
		/// NotifyHandler then drop their calls.
		/// </summary>
		private UHQ handler =

			null;


		public XmlSignatureContext(object owner, object

			context) :

			base(owner, context)
		{


			if
				(owner is UHQ)
			{
				handler = (UHQ)owner;
			}

			// Runs the override a second time after the base constructor's call, and likewise
			// swallows CanonicalizationException.
			try
			{
				ResetState();
			}
			catch (CanonicalizationException)
			{
			}
		}


		/// <summary>
		/// Reads of "SignatureID" and "SignatureXML" use this class's GetOutputSink and
		/// ProcessPendingInput. These hide the base methods, so the inherited "LogFile" branch
		/// keeps using the log path.
		/// </summary>
		protected internal override string ResolveTransformElement(ConfigurationSource setting)
		{
			if (setting.rH("SignatureID") &&
						setting.




						t())
			{
				return
						GetOutputSink();
			}
			else if
						(setting.rH("SignatureID"))
			{




						ParseNamespaces(setting.V());
				return
						Constants.dhl;
			}
			else


			if

						(setting.rH("SignatureXML") && setting.




						t())
			{
				// This ProcessPendingInput differs from the virtual base one only by return type,
				// so it hides it. A call through a ProtocolHandlerBase reference reaches the empty
				// base method instead.
				return
						ProcessPendingInput();
			}
			else if
						(setting.rH("SignatureXML"))
			{




						SetDefaultPath(setting.V());
				return
						Constants.dhl;
			}
			else


			if

						(setting.rH("KeyInfoXML") && setting.




						t())
			{
				// "KeyInfoXML" maps to PendingState.KeyBlock. A SessionState.ResetState(true)
				// keeps that value.
				return
						session.PendingState.KeyBlock.t();
			}
			else if
						(setting.rH("KeyInfoXML"))
			{




						session.PendingState.KeyBlock.fT(setting.V());
				return
						Constants.dhl;
			}
			else


			if

						(setting.rH("KeyName") && setting.




						t())
			{
				return
						session.PendingState.ServerMacSecret.t();
			}
			else if
						(setting.rH("KeyName"))
			{




						session.PendingState.ServerMacSecret.fT(setting.V());
				return
						Constants.dhl;
			}
			else


			if

						(setting.rH("SignatureRelationship") && setting.




						t())
			{
				// Returns the number in decimal text, for example 3 becomes "3". It is 0 after
				// every ResetState.
				return

						string.

						Concat(signatureRelationship);
			}
			else if
						(setting.rH("SignatureRelationship"))
			{




						signatureRelationship = setting.P();
				return
						Constants.dhl;
			}
			else
			{
				// Names not listed here, such as "LogFile" and "Transform", fall through to
				// ProtocolHandlerBase.
				return

						base.ResolveTransformElement(setting);
			}
		}


		public override void OnIgnoredCode(int code, string

			message)
		{


			if

						(handler !=
						null)
			{
						handler.dU(code, message);
			}
		}

		public void NotifyHandler(string text, bool

			flag)
		{


			if

						(handler !=
						null)
			{
						handler.dH(text, flag);
			}
		}

		/// <summary>
		/// Signature ID
		/// </summary>
		public string GetOutputSink()
		{
			// The signature ID lives in session.ReadBuffer and is refreshed by session.Reset
			// during ResetState.
			string signatureId = session.ReadBuffer.t();
			return signatureId;
		}

		/// <summary>
		/// Actual signature XML
		/// </summary>
		public string ProcessPendingInput()
		{
			string signatureXml = session.HandshakeBuffer.t();
			return signatureXml;
		}

		/// <summary>
		/// Set the signature ID
		/// </summary>
		/// <param name="signatureId">New signature ID</param>
		public void ParseNamespaces(string signatureId)
		{


			session.ReadBuffer.fT(signatureId);
		}

		/// <summary>
		/// Set the signature XML
		/// </summary>
		/// <param name="signatureXml">New signature XML</param>
		public void SetDefaultPath(string signatureXml)
		{


			session.HandshakeBuffer.fT(signatureXml);
		}



		/// <summary>
		/// Initialize
		/// </summary>
		public override void ResetState()
		{
			// The base reset runs first and passes this object to SetOutputSink. The session is
			// then reset and given its own sink.
			base.ResetState();

			state = 1;

			signatureRelationship = 0;

			// Each helper object is recreated only if null, so existing instances are kept and
			// just reset below.
			if (session == null)


			{


				session = new

					SessionState();
			}

			if (names == null)


			{


				names = new

					StringList();
			}

			if (auxState == null)


			{


				auxState = new

					Ucy();
			}

			if (currentPath == null)


			{


				currentPath = new

					TextBuffer();
			}

			names.fr();

			auxState.q();




			SetMode(2);
			session.Reset();
			// The cast selects XmlWriterBase's GetOutputSink. The member of the same name in this
			// class returns the signature ID instead.
			session.SetOutputSink(((XmlWriterBase)this).GetOutputSink());
			currentPath.fT("/");
		}

	}




	/// <summary>
	/// Passes owner and context through to HttpClient and adds nothing.
	/// </summary>
	internal sealed class StreamTransformAdapter :

		HttpClient
	{

		public StreamTransformAdapter(object

			owner,
				object context) : base(owner, context)
		{
		}
	}



    /// <summary>
    /// Keeps the owner only when it is a Ucf. Only then does it call vM(0), ignoring any
    /// CanonicalizationException from that call.
    /// </summary>
    internal sealed class ProtocolEndpoint :
		Nl,

		yr
	{
		private Ucf owner;

		public ProtocolEndpoint(object

			owner,
				object context) : base(owner, context)
		{


			if


				(owner is Ucf)
			{

				this.owner = (Ucf)owner;

				try
				{
					this.vM(0);
				}
				catch (CanonicalizationException)


				{


				}
			}
		}
	}




	/// <summary>
	/// Passes owner and context through to Ne and adds nothing.
	/// </summary>
	internal sealed class ProtocolAdapter :

		Ne
	{
		public ProtocolAdapter(object

			owner,
				object

				context)

								:

				base(owner, context)
		{
		}

	}


	/// <summary>
	/// Describes one cipher suite by its name, id, key exchange code, hash code, cipher name and
	/// key size. Static instances register themselves, lookups by id return clones with their own
	/// cipher objects, and per-instance cipher and hash objects exist only after InitializeCipher.
	/// </summary>
	internal sealed class CipherSuite
	{
		/// <summary>
		/// Each pad array repeats a single byte value. GetInnerPad and GetOuterPad choose the Md5
		/// arrays for hash type 1 and the Sha1 arrays for every other type.
		/// </summary>
		public static byte[] Md5InnerPad = new byte[]
		{
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,

			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,

			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54
		};

		public static byte[] Sha1InnerPad = new byte[]
		{
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,

			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54,
			54
		};

		public static byte[] Md5OuterPad = new byte[]
		{
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,

			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,

			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92
		};

		public static byte[] Sha1OuterPad = new byte[]
		{
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,

			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92,
			92
		};

		/// <summary>
		/// Both registries are declared before the suite instances because static initializers run
		/// in text order. The constructors add to them, so moving these below the suites would
		/// leave them null at registration time.
		/// </summary>
		private static Hashtable suitesById = new

			Hashtable();

		private static ObjectList registeredSuites = new

			ObjectList();

		/// <summary>
		/// Arguments after the name are id, key exchange code, hash code (1 MD5, 2 SHA1, 3 SHA256
		/// per GetHashName), cipher name, key bits, ivLength and nonceLength.
		/// </summary>
		internal static CipherSuite RsaWithAes256CbcSha256 =

			new

			CipherSuite("TLS_RSA_WITH_AES_256_CBC_SHA256",

				61, 1, 3,

				"AES", 256, 1, 12);

		internal static CipherSuite DheRsaWithAes256CbcSha256 =

			new

			CipherSuite("TLS_DHE_RSA_WITH_AES_256_CBC_SHA256",

				107, 7, 3,

				"AES", 256,

				1, 12);

		internal static CipherSuite DheDssWithAes256CbcSha256 =

			new

			CipherSuite("TLS_DHE_DSS_WITH_AES_256_CBC_SHA256",

				106, 5, 3,

				"AES", 256,

				1, 12);

		internal static CipherSuite DhAnonWithAes256CbcSha256 =

			new

			CipherSuite("TLS_DH_ANON_WITH_AES_256_CBC_SHA256",

				109, 9, 3,

				"AES", 256,

				1, 12);

		internal static CipherSuite RsaWithAes256CbcSha =

			new

			CipherSuite("TLS_RSA_WITH_AES_256_CBC_SHA", 53,

				1, 2, "AES",

				256, 1,

				12);

		internal static CipherSuite DheRsaWithAes256CbcSha =

			new

			CipherSuite("TLS_DHE_RSA_WITH_AES_256_CBC_SHA",

				57,

				7, 2,
				"AES",

				256, 1,

				12);

		internal static CipherSuite DheDssWithAes256CbcSha =

			new

			CipherSuite("TLS_DHE_DSS_WITH_AES_256_CBC_SHA",

				56,
				5,
				2,

				"AES", 256,

				1, 12);

		internal static CipherSuite DhAnonWithAes256CbcSha =

			new

			CipherSuite("TLS_DH_ANON_WITH_AES_256_CBC_SHA",

				58, 9, 2,

				"AES", 256, 1,

				12);

		internal static CipherSuite RsaWithAes128CbcSha256 =

			new

			CipherSuite("TLS_RSA_WITH_AES_128_CBC_SHA256",

				60, 1, 3,

				"AES", 128, 1,

				12);

		internal static CipherSuite DheRsaWithAes128CbcSha256 =

			new

			CipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA256",

				103, 7, 3,

				"AES", 128,

				1, 12);

		internal static CipherSuite DheDssWithAes128CbcSha256 =

			new

			CipherSuite("TLS_DHE_DSS_WITH_AES_128_CBC_SHA256",

				64, 5, 3,

				"AES", 128,

				1, 12);

		internal static CipherSuite DhAnonWithAes128CbcSha256 =

			new

			CipherSuite("TLS_DH_ANON_WITH_AES_128_CBC_SHA256",

				108, 9, 3,

				"AES", 128,

				1, 12);

		internal static CipherSuite RsaWithAes128CbcSha =

			new

			CipherSuite("TLS_RSA_WITH_AES_128_CBC_SHA", 47,

				1, 2, "AES",

				128, 1,

				12);
		internal static CipherSuite DheRsaWithAes128CbcSha =

			new

			CipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA",

				51,

				7, 2,
				"AES",

				128, 1,

				12);

		internal static CipherSuite DheDssWithAes128CbcSha =

			new

			CipherSuite("TLS_DHE_DSS_WITH_AES_128_CBC_SHA", 50,

				5, 2,
				"AES",

				128, 1,

				12);

		internal static CipherSuite DhAnonWithAes128CbcSha =

			new

			CipherSuite("TLS_DH_ANON_WITH_AES_128_CBC_SHA",

				52,
				9,
				2,

				"AES", 128,

				1, 12);

		internal static CipherSuite RsaWith3DesEdeCbcSha =

			new

			CipherSuite("TLS_RSA_WITH_3DES_EDE_CBC_SHA", 10,

				1, 2, "3DES",

				192, 1,

				12);
		internal static CipherSuite DheRsaWith3DesEdeCbcSha =

			new

			CipherSuite("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", 22,

				7, 2, "3DES",

				192, 1,

				12);
		internal static CipherSuite DheDssWith3DesEdeCbcSha =

			new

			CipherSuite("TLS_DHE_DSS_WITH_3DES_EDE_CBC_SHA", 19,

				5, 2, "3DES",

				192, 1,

				12);
		internal static CipherSuite DhAnonWith3DesEdeCbcSha =

			new

			CipherSuite("TLS_DH_ANON_WITH_3DES_EDE_CBC_SHA", 27, 9,

				2, "3DES", 192,
				1, 12);

		internal static CipherSuite RsaWithDesCbcSha =

			new

			CipherSuite("TLS_RSA_WITH_DES_CBC_SHA", 9, 1, 2,

				"DES", 64, 1,

				12);

		internal static CipherSuite DheRsaWithDesCbcSha =

			new

			CipherSuite("TLS_DHE_RSA_WITH_DES_CBC_SHA", 21, 7,

				2, "DES", 64,

				1, 12);
		internal static CipherSuite DheDssWithDesCbcSha =

			new

			CipherSuite("TLS_DHE_DSS_WITH_DES_CBC_SHA", 18, 5,
				2, "DES", 64,

				1, 12);
		internal static CipherSuite DhAnonWithDesCbcSha =

			new

			CipherSuite("TLS_DH_ANON_WITH_DES_CBC_SHA", 26, 9, 2,

				"DES", 64, 1,

				12);



		/// <summary>
		/// Export suites use key exchange codes 2, 6, 8 and 10, which IsImplicitIvSuite checks. The
		/// 40-bit DES key becomes keyLength 5, which IsBrokenSuite checks.
		/// </summary>
		internal static CipherSuite RsaExportWithDes40CbcSha =

			new

			CipherSuite("TLS_RSA_EXPORT_WITH_DES40_CBC_SHA", 8,

				2, 2, "DES",

				40, 1,

				12);
		internal static CipherSuite DhAnonExportWithDes40CbcSha =

			new

			CipherSuite("TLS_DH_anon_EXPORT_WITH_DES40_CBC_SHA",

				25,
				10, 2, "DES",

				40, 1,

				12);

		internal static CipherSuite DheDssExportWithDes40CbcSha =

			new

			CipherSuite("TLS_DHE_DSS_EXPORT_WITH_DES40_CBC_SHA",

				17,
				6, 2,
				"DES",

				40, 1,

				12);

		internal static CipherSuite DheRsaExportWithDes40CbcSha =

			new

			CipherSuite("TLS_DHE_RSA_EXPORT_WITH_DES40_CBC_SHA",

				20,
				8,
				2,

				"DES", 40, 1,

				12);

		internal static CipherSuite RsaWithRc4128Md5 =

			new

			CipherSuite("TLS_RSA_WITH_RC4_128_MD5", 4, 1, 1,

				"RC4", 128, 1,

				12);

		internal static CipherSuite RsaWithRc4128Sha =

			new

			CipherSuite("TLS_RSA_WITH_RC4_128_SHA", 5, 1, 2,

				"RC4", 128, 1,

				12);

		internal static CipherSuite DhAnonWithRc4128Md5 =

			new

			CipherSuite("TLS_DH_anon_WITH_RC4_128_MD5", 24, 9,

				1, "RC4", 128, 1,

				12);

		private string name;

		private int id;

		private int keyExchange;

		private int hashType;

		private int ivLength;

		private int nonceLength;

		private string cipherName;

		private int keyLength;

		private sW hashAlgorithm;

		private byte[] macSecret;

		private
			System.Security.Cryptography.SymmetricAlgorithm cipher;

		private





			System.Security.Cryptography.ICryptoTransform encryptor;

		private





			System.Security.Cryptography.ICryptoTransform decryptor;

		public CipherSuite(string

			name,
				int id,

				int keyExchange,

				int hashType,

				string cipherName,

				int keyBits,

				int ivLength,

				int nonceLength) : this(name, id, keyExchange, hashType, cipherName, keyBits, ivLength,

				nonceLength, true)
		{
		}

		/// <summary>
		/// With register false nothing is added to the registries. Clone uses this, so copies never
		/// enter suitesById or registeredSuites.
		/// </summary>
		public CipherSuite(string

			name,
				int id,

				int keyExchange,

				int hashType,

				string cipherName,

				int keyBits,

				int ivLength,

				int nonceLength,

				bool register)
		{


			this.name = name;
			this.id = id;
			this.keyExchange = keyExchange;
			this.hashType = hashType;
			this.ivLength = ivLength;
			this.nonceLength = nonceLength;
			this.cipherName = cipherName;

			// Key size is stored in bytes, for example 256 becomes 32, 192 becomes 24 and 40
			// becomes 5. Clone multiplies by 8 to pass bits back in.
			this.keyLength = keyBits / 8;

			// Every registered suite goes into suitesById by id, which GetSuiteById and
			// SelectSuite search. Only ids with bits 16 to 23 clear, which covers every suite
			// declared here, also join registeredSuites, the list searched by name and by "*".
			if (register)


			{



				TextReaderFactory.UU(suitesById, id, this);


				if

					((id & 16711680) == 0)
				{


					registeredSuites.Add(this);
				}
			}
		}


		/// <summary>
		/// Create the cipher and hash algorithms
		/// </summary>
		public void InitializeCipher()
		{


			// If no cipher is returned for cipherName, a CryptographicException naming it is
			// thrown. The hash object is created only after the cipher succeeds.
			cipher = Mo.cp(cipherName);
			if (cipher == null)


			{


				throw new
					System.Security.Cryptography.CryptographicException("Cipher Algorithm '" + cipherName +
																	   "' not supported");
			}

			// CBC mode and PaddingMode.None are handed to the cipher before any encryptor or
			// decryptor is created from it.
			Mo.Hr(cipher,

				System.Security.Cryptography.CipherMode.CBC);
			Mo.Hf(cipher,

				System.Security.Cryptography.PaddingMode.None);

			hashAlgorithm = CreateHashAlgorithm();
		}

		public string GetCipherName() // Return name of cipher algorithm
		{
			string result = cipherName;
			return result;
		}

		public int GetHashSize() // Returns output size of hash algorithm
		{
			int result = Mo.cd(hashAlgorithm) / 8;
			return result;
		}

		public int GetBlockSize() // Returns size of cipher block in bits
		{
			int result = cipher.BlockSize;
			return result;
		}

		public int GetKeyLength() // Returns number of key bytes
		{
			int result = this.keyLength;
			return result;
		}

		/// <summary>
		/// Export suites give 8 for DES and 16 for any other cipher. Other suites give their key
		/// length, for example 32 for the AES-256 suites.
		/// </summary>
		public int GetRecordIvLength() // Returns exportable number of key bytes
		{



			if

			(this.IsImplicitIvSuite())
			{


				int

					result;

				result = cipherName.Equals("DES") ? 8 : 16;
				return result;
			}

			return
				GetKeyLength();
		}

		public int GetBlockSizeBytes() // Returns size of IV in bytes
		{
			int result = GetBlockSize() / 8;
			return result;
		}

		public int GetKeyExchangeId() // Returns id of key exchange algorithm
		{
			int result = keyExchange;
			return result;
		}

		/// <summary>
		/// Maps codes 1-2 to RSA, 3-4 to DH, 5-8 to DH Ephemeral and 9-10 to DH Anonymous. Any
		/// other code gives null.
		/// </summary>
		public string GetKeyExchangeName() // Returns key exchange algorithm name
		{
					switch
									((GetKeyExchangeId()))
				{
				case 1:
				case 2:
					return

							"RSA";

				case 3:
				case 4:
					return "DH";
				case 5:
				case 6:
				case 7:
				case 8:
					return "DH Ephemeral";
				case 9:
				case 10:
					return "DH Anonymous";
				default:
					return null;
				}

		}

		/// <summary>
		/// Set initialization vector and key values for cipher algorithm
		/// </summary>
		/// <param name="key">Key</param>
		/// <param name="iv">Initialization vector</param>
		public void SetKeyAndIv(byte[] key,
			byte[] iv)
		{


			// Key and IV must be set before the first GetEncryptor or GetDecryptor call. Each
			// transform is created once and reused, and a .NET transform uses the key and IV
			// current when it was created.
			Mo.




				Ho(cipher, iv);



			Mo.




				HJ(cipher, key);
		}

		/// <summary>
		/// Set secret for MAC algorithms
		/// </summary>
		public void SetMacSecret(byte[] secret) // MAC Secret
		{


			Mo.




				HB(hashAlgorithm, secret);

			// Also kept in macSecret so GetMacSecret can return the same array later.
			macSecret = secret;
		}

		/// <summary>
		/// Return secret for MAC algorithms
		/// </summary>
		public byte[] GetMacSecret() // MAC Secret
		{
			byte[] result = macSecret;
			return result;
		}

		public bool IsStreamCipher()
		{
			bool result = (object)cipher is sy;
			return result;
		}

		public



			System.Security.Cryptography.ICryptoTransform GetEncryptor()
		{


			// The encryptor is created lazily and cached for the life of this instance. A new key
			// therefore needs a fresh Clone.
			if

				(

					encryptor == null)
			{



				encryptor = cipher.CreateEncryptor();
			}

			return
				encryptor;
		}

		public



			System.Security.Cryptography.ICryptoTransform GetDecryptor()
		{


			if

				(

					decryptor == null)
			{



				decryptor = cipher.CreateDecryptor();
			}

			return
				decryptor;
		}

		/// <summary>
		/// Hash type 1 selects the Md5 pad. Types 2 and 3 both select the Sha1 pad.
		/// </summary>
		public byte[] GetInnerPad()
		{
			byte[] result = (hashType == 1) ? Md5InnerPad : Sha1InnerPad;

			return
				result;
		}


		public byte[] GetOuterPad()
		{
			byte[] result = (hashType == 1) ? Md5OuterPad : Sha1OuterPad;
			return
				result;
		}

		public string GetHashName() // Returns name of authentication mechanism
		{
			switch ((hashType))
		{
		case 1:
					return
							"MD5";

		case 2:
			return "SHA1";

		case 3:
			return "SHA256";
		default:
			return null;
		}
		}

		/// <summary>
		/// Compute hash
		/// </summary>
		/// <param name="data">Array containing data</param>
		/// <returns>Byte array containing hash</returns>
		public byte[] ComputeMac(byte[] data)
		{
			byte[] result = hashAlgorithm.ComputeHash(data);
			return result;
		}

		/// <summary>
		/// Encrypt and Decrypt transform the array in place and return the same array, so the
		/// caller's input is overwritten.
		/// </summary>
		public byte[] Encrypt(byte[] data)
		{
			System.Security.Cryptography.ICryptoTransform transform;

			transform = GetEncryptor();



					byte[] output = data;
			transform.TransformBlock

				(data, 0,

					data.

					Length, output, 0);

			return
					output;
		}

		public byte[] Decrypt(byte[] data)
		{
			System.Security.Cryptography.ICryptoTransform transform;

			transform = GetDecryptor();



					byte[] output = data;
			transform.TransformBlock

				(data, 0,

					data.

					Length, output, 0);

			return
					output;
		}

		public int GetSuiteId()
		{
			int result = id;
			return result;
		}

		/// <summary>
		/// The three key exchange tests use fixed code sets: anonymous is 9 or 10, the RSA set is
		/// 1, 2, 4, 7 and 8, and the DH set is 3, 5 and 6. Codes 9 and 10 are in neither of the
		/// last two sets.
		/// </summary>
		public bool IsAnonymousKeyExchange()
		{
			bool result = (keyExchange == 9 || keyExchange == 10);
			return result;
		}

		public bool IsRsaKeyExchange()
		{
			bool result = (keyExchange == 1 || keyExchange == 2 || keyExchange == 4 || keyExchange == 7 || keyExchange == 8);
			return result;
		}

		public bool IsDhKeyExchange()
		{
			bool result = (keyExchange == 3 || keyExchange == 5 || keyExchange == 6);
			return result;
		}

		public bool IsImplicitIvSuite()
		{
			bool result = (keyExchange == 2 || keyExchange == 8 || keyExchange == 6 || keyExchange == 10);
			return result;
		}

		/// <summary>
		/// True for 40-bit DES, for RC4 with MD5 hash, and for any anonymous suite. Such suites are
		/// left out of "*" matching and are chosen only when named.
		/// </summary>
		public bool IsBrokenSuite() // export DES40, RC4 with MD5 and anonymous suites are offered only by name
		{
			bool result = (cipherName.Equals("DES") && keyLength == 5) || (cipherName.Equals("RC4") && hashType == 1) || IsAnonymousKeyExchange();
			return result;
		}

		/// <summary>
		/// Compares each ';'-separated entry, trimmed and upper-cased, with the upper-cased name.
		/// For example, " tls_rsa_with_rc4_128_sha ;X" matches TLS_RSA_WITH_RC4_128_SHA.
		/// </summary>
		public bool MatchesName(string names)
		{
			bool result = false;
			foreach (string entry in names.Split(';'))
			{
				if (entry.Trim().ToUpper().Equals(ToString().ToUpper()))
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Hash type 3 suites need version 771 or above. Suites with other hash types pass for any
		/// version.
		/// </summary>
		public bool SupportsVersion(int version)
		{
			bool result = version >= 771 ||

		hashType != 3;


			return
				result;
		}

		/// <summary>
		/// Only version exactly 771 gets the configured ivLength; every other version gets 0.
		/// </summary>
		public int GetIvLengthForVersion(int version)
		{
			int result = (version == 771) ? ivLength : 0;
			return result;
		}

		public int GetNonceLength()
		{
			int result = nonceLength;
			return result;
		}

		/// <summary>
		/// Returns ids of registered suites that support the version. Without "*", the order
		/// follows the names given. With "*", it follows registration order and broken suites are
		/// left out.
		/// </summary>
		public static int[] FilterSuiteIds(string names, int version)
		{
			ObjectList suites = registeredSuites;
			string[] parts;
			int index;
			CipherSuite suite;
			int[] ids;

			if




				(names.IndexOf("*") == -1)
			{


				parts = StringUtil.Up(names, ";", true);
				suites = new ObjectList();
				index = 0;
				while (index < parts.Length)
				{
					// FindByName needs an exact, case-sensitive match with the full name. Unknown
					// names or names not supported at this version are dropped, and listing a name
					// twice adds it twice.
					suite = FindByName(parts[index]);
					if (suite !=
						 null && suite.SupportsVersion(version))
					{


						suites.Add(suite);
					}
					index++;
				}
			}
			else
			{
				suites = new ObjectList();
				index = 0;
				while (index < registeredSuites.t())
				{
					suite = (CipherSuite)registeredSuites.vd(index);
					if (suite.SupportsVersion(version) && !suite.IsBrokenSuite())
					{
						suites.Add(suite);
					}
					index++;
				}
			}

			ids = new int[suites.t()];

			index = 0;
			while (index < ids.Length)
			{
				ids[index] = ((CipherSuite)suites.vd(index)).id;
				index++;
			}

			return
					ids;
		}


		/// <summary>
		/// Returns a fresh Clone with its own initialized cipher, so callers never share the cached
		/// transforms or MAC secret of the registered instance. Unknown ids give null.
		/// </summary>
		public static CipherSuite GetSuiteById(int id)
		{
			CipherSuite suite = (CipherSuite)TextReaderFactory.cp(suitesById, id);
			if (suite !=
				 null)
			{
				return suite.Clone();
			}
			else
			{
				return
						null;
			}
		}


		/// <summary>
		/// Walks the offered ids in order and returns the first acceptable registered instance, not
		/// a clone, or null. With "*" a non-broken suite qualifies, and a suite named in the list
		/// qualifies even if broken.
		/// </summary>
		public static CipherSuite SelectSuite(int[] ids, ep keyInfo, string names, bool requireAuthentication)
		{
			bool

				matchAll = names.IndexOf("*") >=
					0;

			ObjectList

				candidates = new ObjectList();

			int

				index = 0;

			while (index < ids.Length)
			{


				CipherSuite

					suite = (CipherSuite)TextReaderFactory.cp(suitesById, ids[index]);

				if (suite != null && ((matchAll && !suite.IsBrokenSuite()) || suite.MatchesName(names)))
				{
					// Anonymous suites are accepted only when authentication is not required.
					// Otherwise they reach the keyInfo checks, where neither code set contains
					// them, so they are never selected.
					if

							(suite.IsAnonymousKeyExchange() && !requireAuthentication)
					{

						candidates.Add(suite);
					}
					else



						if

								(keyInfo !=
								 null)
					{
						// keyInfo.pX() of 1 admits the RSA set and 2 admits the DH set. A null
						// keyInfo admits only anonymous suites.
						if (keyInfo.pX() == 1 && suite.IsRsaKeyExchange())
						{
							candidates.Add(suite);
						}
						else



							if

									(keyInfo.pX() == 2 && suite.IsDhKeyExchange())
						{


							candidates.Add(suite);
						}
					}

				}

				index++;
			}

			if (candidates.t() >
				 0)


			{

				return

						(CipherSuite)candidates.vd(0);


			}
			else



				return

						null;
		}

		/// <summary>
		/// Return the suite name
		/// </summary>
		/// <returns>Name of the cipher suite</returns>
		public override string ToString()
		{
			string result = name;
			return result;
		}

		/// <summary>
		/// Return new copy of this cipher mechanism
		/// </summary>
		/// <returns>Cloned cipher mechanism</returns>
		public CipherSuite Clone()
		{
			// Passes keyLength*8 so the constructor's division restores the same byte count, for
			// example 5 becomes 40 and then 5 again.
			CipherSuite copy = new CipherSuite(name, id, keyExchange, hashType, cipherName, keyLength * 8, ivLength, nonceLength, false);
			copy.InitializeCipher();
			return
					copy;
		}

					/// <summary>
					/// Creates a new hash object for hash codes 1, 2 or 3 and returns null for any
					/// other code, in which case ComputeMac would have no object to call.
					/// </summary>
					private sW CreateHashAlgorithm()
		{
			switch ((hashType))
				{
				case 1:
					return

							new
							sU();

				case 2:
					return new

							sc();

				case 3:
					return new

							sv();
				default:
					return

							null;
				}
			}

		private static CipherSuite FindByName(string suiteName)
		{
			int

				index = 0;
			while (index < registeredSuites.t())
			{
				CipherSuite

					suite = (CipherSuite)registeredSuites.vd(index);
				if (suiteName.Equals(suite.name))
				{

					return


						suite;


				}

				index++;

			}
			return
					null;
		}

	}


    /// <summary>
    /// Static helpers for the record and certificate code: label byte arrays, array joining, alert
    /// names and distinguished-name parsing.
    /// </summary>
    internal sealed class TlsUtilities
	{
		public TlsUtilities()
		{
		}




					/// <summary>
					/// Each label is built once from its text by StringUtil.ri, and the arrays are
					/// shared by every caller.
					/// </summary>
					public static byte[] MasterSecretLabel =

			StringUtil.ri("master secret");
				public static byte[] ClientFinishedLabel =





						StringUtil.ri("client finished");
				public static byte[] ServerFinishedLabel =





						StringUtil.ri("server finished");
				public static byte[] KeyExpansionLabel =





						StringUtil.ri("key expansion");
				public static byte[] ClientWriteKeyLabel =





						StringUtil.ri("client write key");
				public static byte[] ServerWriteKeyLabel =





						StringUtil.ri("server write key");
				public static byte[] IvBlockLabel =





						StringUtil.ri("IV block");
				public static byte[] ClientLabelBytes =





						StringUtil.ri("CLNT");
				public static byte[] ServerLabelBytes =





						StringUtil.ri("SRVR");

		public static uint
			ErrorNone = 0x0U;

		public static uint
			ErrorCodeLow = 0x800B0101;

		public static uint
			ErrorCodeHigh = 0x800B0109;



		/// <summary>
		/// The result is sized to hold both inputs, and the offsets passed place second right after
		/// first. For example, 3 and 5 bytes give 8 bytes with second starting at index 3.
		/// </summary>
		internal static byte[] ConcatBytes(byte[] first, byte[] second)
		{



			byte[] result = new byte[first.Length +

													second.Length];
			UUB.J(first, 0, result, 0, first.Length);
			UUB.J(second, 0, result, first.Length, second.Length);
			return result;


		}

		/// <summary>
		/// Same pattern with three arrays: third starts at first.Length + second.Length.
		/// </summary>
		internal static byte[] ConcatThreeBytes(byte[] first, byte[] second, byte[] third)
		{


			byte[] result = new byte[first.Length + second.Length +



								third.Length];
			UUB.J(first, 0,
				result, 0,
				first.Length);
			UUB.J(second, 0,
				result,

				first.Length,

				second.Length);
			UUB.J(third, 0,

				result,
				first.Length +



				second.Length,

				third.Length);
			return

				result;
		}

		/// <summary>
		/// Any code not listed returns the fallback string, so callers always get a non-null name.
		/// </summary>
		internal static string GetAlertName(int code)
		{


			switch (code)
			{
			case 0:
				return

						"CLOSE_NOTIFY";

			case 10:
				return
						"UNEXPECTED_MESSAGE";

			case 20:
				return
						"BAD_RECORD_MAC";

			case 21:
				return
						"DECRYPTION_FAILED";

			case 22:
				return
						"RECORD_OVERFLOW";

			case 30:
				return
						"DECOMPRESSION_FAILURE";

			case 40:
				return
						"HANDSHAKE_FAILURE";

			case 41:
				return
						"NO_CERTIFICATE_RESERVED";

			case 42:
				return
						"BAD_CERTIFICATE";

			case 43:
				return
						"UNSUPPORTED_CERTIFICATE";

			case 44:
				return
						"CERTIFICATE_REVOKED";

			case 45:
				return
						"CERTIFICATE_EXPIRED";

			case 46:
				return
						"CERTIFICATE_UNKNOWN";

			case 47:
				return
						"ILLEGAL_PARAMETER";

			case 48:
				return
						"UNKNOWN_CA";

			case 49:
				return
						"ACCESS_DENIED";

			case 50:
				return
						"DECODE_ERROR";

			case 51:
				return
						"DECRYPT_ERROR";

			case 60:
				return
						"EXPORT_RESTRICTION_RESERVED";

			case 70:
				return
						"PROTOCOL_VERSION";

			case 71:
				return
						"INSUFFICIENT_SECURITY";

			case 80:
				return
						"INTERNAL_ERROR";

			case 90:
				return
						"USER_CANCELED";

			case 100:
				return

						"NO_RENEGOTIATION";

			default:
				return
						"UNKOWN_ALERT";
			}

		}

		/// <summary>
		/// Accepts only 20, 21, 22 and 23.
		/// </summary>
		internal static bool IsRecordContentType(byte contentType)
		{
			return contentType >= 20 && contentType <= 23;
		}

		/// <summary>
		/// Convert.ToInt32 with base 16 throws FormatException on a non-hex character, and that
		/// exception leaves ParseDnComponents.
		/// </summary>
		internal static int ParseHexInt(string hex)
		{


			return
					System.Convert.ToInt32(hex, 16);
		}

		internal static bool IsSpecialDnChar(char ch)
		{


			return ch ==
						',' || ch == '=' || ch == '+' ||

						ch == '<' ||

						ch == '>' || ch == '#' || ch == ':' ||

						ch == ';' ||

						ch == '\\' ||

						ch == '"';
		}

		/// <summary>
		/// Splits a distinguished name on unquoted, unescaped commas and trims each part. For
		/// example, CN=a\,b, O="x,y" gives "CN=a,b" and "O=x,y". An empty string gives an empty
		/// list.
		/// </summary>
		internal static ObjectList ParseDnComponents(string dn)
		{


			string

				current = "";
			ObjectList

				parts = new ObjectList();
			bool

				escaped = false;
			bool

				quoted = false;
			string

				hex = "";

			int

				index = 0;
			while (index < dn.Length)
			{


				char

					ch = dn[index];

				// Inside quotes, commas are kept and a backslash copies the next character
				// literally. The closing quote is dropped.
				if (quoted)
				{
					if (escaped)
					{
						current = string.Concat(current, ch);
						escaped = false;
					}
					else if
								(ch == '\\')
					{
						escaped = true;
					}
					else if
								(ch == '"')
					{
						quoted = false;
					}
					else

						current = string.Concat(current, ch);
				}
				else if
							(escaped)
				{
					// An escaped special character is copied as is. Otherwise two characters are
					// read as a hex code, so \41BC becomes "ABC".
					if (IsSpecialDnChar(ch))
					{
						current = string.Concat(current, ch);
						escaped = false;
					}
					else if
								(hex.Length == 0)
					{
						hex = string.Concat(hex, ch);
					}
					else



					{


						hex = string.Concat(hex, ch);
						current =
								string.
								Concat(current,
									(char)
									ParseHexInt(hex));
						escaped = false;
					}
				}
				else if
							(ch == ',')
				{
					// A comma directly after another comma or at the start adds an empty string
					// part.
					parts.Add(current.Trim());
					current = "";
				}
				else if
							(ch == '\\')
				{
					escaped = true;
					hex = "";
				}
				else if
							(ch == '"')
				{
					// The opening quote itself is not copied into the part.
					quoted = true;
				}
				else

					current = string.Concat(current, ch);

				index++;
			}


			// A trailing empty part, as in "a,", is not added, unlike an empty part between
			// commas.
			if

						(current.Length >
							0)
			{

				parts.Add(current.Trim());


			}

			return
					parts;
		}

		/// <summary>
		/// Only the first component beginning with "cn=" counts. Parts are lower-cased first, and
		/// the text after the three-character prefix is passed with host to UdW.t, whose answer is
		/// returned. Without any CN the result is false.
		/// </summary>
		internal static bool MatchesCommonName(string dn, string host)
		{


			ObjectList

				parts = ParseDnComponents(dn);
			int

				index = 0;
			while (index < parts.t())
			{
				string

					component = ((string)parts.vd(index)).ToLower();
				if (component.StartsWith("cn="))
					return

								UdW.t(host,
									StringUtil.cs(component, 3),
									true);

				index++;
			}

			return

					false;
		}
	}


}
