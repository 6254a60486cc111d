/*
 * Holds certificates and at most one key loaded from encoded text, and answers lookups, exports
 * and chain requests over them. LoadKey records the passphrase and format, then ParseStoreData
 * picks a path by format number and by whether the text splits into labelled records, filling
 * Entries with certificate entries and ActiveKey with the decoded key. When a load adds no
 * certificate but yields a key whose Nq() is non-null, a certificate is generated for that key so
 * lookups still find an entry. The lookup and export methods read Entries, ActiveKey and
 * RawPublicKey, and they differ in which of these takes precedence. Remove and the storing,
 * writing, signing, verifying, encryption, digest and buffer-size calls all throw code 702.
 */
using System;

namespace CertStore
{
    /// <summary>
    ///  Cert Store implementation. 
    /// </summary>
	internal class CertificateStore2 : CertConstants, ICertificateStore 
	{
        /// <summary>
        /// The single key produced by parsing. Each later key record overwrites it, so the last one
        /// parsed wins. GetPrivateKey, GetPublicKey, ExportPrivateKey, HasPrivateKey and GetKeyKind
        /// all read it, and its Nq() result decides whether a generated certificate entry is added
        /// after a load.
        /// </summary>
        protected internal KeyInfo ActiveKey = null;

        /// <summary>
        /// Passed as the comment argument to every key object built during parsing, whether it
        /// comes from PEM records, XML or the SSH-style paths.
        /// </summary>
        protected internal string KeyComment = CertConstants.cyx;

        /// <summary>
        /// Assigned by LoadKey before parsing. Parsing reads this field, not the argument, to
        /// choose PRIVATE or PUBLIC for unlabelled records and as the password for every key
        /// decode.
        /// </summary>
        protected internal string Passphrase = CertConstants.cyx;

        /// <summary>
        /// Certificate entries in load order. LoadKey never empties it, so repeated loads append,
        /// and lookups that keep the last match favour entries from later loads.
        /// </summary>
        protected internal ExtensionList Entries = new ExtensionList();

        /// <summary>
        /// Subject name of the certificate most recently described by FindMatchingCertificate's
        /// certificate branch.
        /// </summary>
        protected internal string Subject = CertConstants.cyx;

        /// <summary>
        /// Format number passed to the most recent LoadKey call.
        /// </summary>
        protected internal int Format = 0;

        /// <summary>
        /// Receives info.Wq() at the end of every FindMatchingCertificate call that returns
        /// normally.
        /// </summary>
        protected internal byte[] ResultBytes = CertConstants.cyv;

        protected internal byte[] SpareBuffer = CertConstants.cyv;

        /// <summary>
        /// Assigned only for PUBLIC records and for the format 10/13 fallback. Once it is
        /// non-empty, FindMatchingCertificate describes this key instead of any matched
        /// certificate.
        /// </summary>
        protected internal byte[] RawPublicKey = CertConstants.cyv;

        /// <summary>
        /// Holds the original text for the formats that go through NP conversion. ClearCache resets
        /// only this field.
        /// </summary>
        protected internal string CachedText = null;

        /// <summary>
        ///  Creates a new instance of this object.
        /// </summary>
        protected internal CertificateStore2() : base(new object())
        {
        }

        /// <summary>
        ///  Parses the specified data into certificates. This method 
        ///  must be called before other methods can be called and is
        ///  used to load the certificates into the store.
        /// </summary>
        /// <param name="format">
        ///  What encoding type the data is encoded into.
        /// </param>
        /// <param name="data">
        ///  Certificate data that can be loaded into the store.
        /// </param>
        /// <param name="password">
        ///  Password that should be used to decode the data, if necessary.
        /// </param>
        public virtual void LoadKey( int format, byte[] data, string password ) 
        {
            // This must come before ParseStoreData, because parsing reads the Passphrase field.
            // Entries, ActiveKey and RawPublicKey are not reset here, so a second load adds to
            // what the first left behind.
            Passphrase = password;
            Format = format;
            ParseStoreData( format, data );
		}

        /// <summary>
        ///  Clears the data that has been imported into this store.
        /// </summary>
		public virtual void ClearCache() 
		{
            // Only the cached text is dropped. Loaded entries, the active key and the raw public
            // key stay in place and keep answering lookups.
            this.CachedText = null;
		}

        private void ParseStoreData( int format, byte[] data )
        {
            // Every record reader below works on this text form. The data array is kept as well,
            // because formats 8 and 9 parse it directly when no record is found.
            string text = ByteConverter.Wx(data);
            bool keepAsIs;

            // Formats 6, 8, 13, 14 and 16 hold a file path and go through the NP conversion below,
            // which reads the file. Every other format is kept as is.
            switch ( format )
            {
                case 6:
                case 8:
                case 13:
                case 14:
                    keepAsIs = false;
                    break;
                default:
                    keepAsIs = ( format != 16 );
                    break;
            }

            // For a converted format, the original text is kept in CachedText and both data and
            // text are replaced by the NP result, so every later branch sees the converted
            // content.
            if ( !keepAsIs )
            {
                this.CachedText = text;
                data = CertDataHelper.NP(text);
                text = ByteConverter.Wx(data);
            }

            // All parsing below runs only when WI returns false for the text. When it returns
            // true, the method returns without touching Entries, ActiveKey or RawPublicKey.
            if ( !ByteConverter.WI(text) )
            {
            
            // Entry count before this load. Comparing against it later tells whether this call
            // added any certificate, which decides the XML error and whether a generated entry is
            // appended.
            int entryCount = Entries.Nx();

            // The dfo reader is tried first. When it finds at least one record, the loop handles
            // every record and none of the format-specific fallbacks in the else branch run.
            RecordReader reader = CertDataHelper.dfo.PI(text);
            if ( reader.Wk() )
            {
                do
                {
                    // Groups are read by position. Group 0 becomes RawPublicKey for PUBLIC
                    // records, group 3 decides certificate versus key, and groups 5, 7, 8 and 9
                    // feed the key decoder as type, kind, headers and body.
                    string body = reader.PI(0);
                    string label = reader.PI(3);
                    string keyType = reader.PI(5);
                    string keyKind = reader.PI(7);
                    string headers = reader.PI(8);
                    string content = reader.PI(9);

                    // A record with no label cannot say what it holds, so the format decides:
                    // formats 6 to 9 reject it, and 10 and 13 build an SSH2 type from the record's
                    // own kind before keyKind is replaced below. For example, kind ENCRYPTED
                    // PRIVATE gives type SSH2 ENCRYPTED PRIVATE.
                    if ( label == null || label.Length == 0 )
                    {
                        switch ( format )
                        {
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                                throw new CertStoreException( 271, "Cannot open certificate store: public key encoding method is unknown.");

                            case 10:
                            case 13:
                                keyType = "SSH2 " + keyKind;
                                break;
                        }

                        // After that, the kind follows the passphrase alone. A non-empty
                        // passphrase makes an unlabelled record PRIVATE, and an empty or null one
                        // makes it PUBLIC, whatever the record's group 7 said.
                        if ( Passphrase != null && Passphrase.Length > 0 )
                        {
                            keyKind = "PRIVATE";
                        }
                        else
                        {
                            keyKind = "PUBLIC";
                        }
                    }

                    // label is null-checked again because the unlabelled branch does not assign
                    // it. Each CERTIFICATE record adds one entry whose alias is its subject name,
                    // so three such records add three entries.
                    if ( label != null && ByteConverter.EM( label, "CERTIFICATE" ) )
                    {
                        StoreEntry entry = new StoreEntry();
                        entry.Certificate = CertificateStore2.ParseCertificate( CertDataHelper.NB( ByteConverter.Wu(content) ) );
                        entry.Alias = CertificateStore2.GetSubjectName(entry.Certificate);
                        Entries.Add( entry );
                    }
                    else
                    {
                        // Every record that is not a certificate is decoded as a key and replaces
                        // ActiveKey, so with several key records only the last survives. A PUBLIC
                        // record also replaces RawPublicKey, which FindMatchingCertificate then
                        // prefers over certificate entries.
                        if ( ByteConverter.EM( keyKind, "PUBLIC" ) )
                        {
                            RawPublicKey = ByteConverter.Wu(body);
                        }

                        ActiveKey = DecodePemKey( content, Passphrase, headers, keyKind, keyType, KeyComment );
                    }
                    
                } while ( reader.Wx() );
            }
            else
            {
                // No record was found. Formats 8 and 9 treat the whole, possibly converted, data
                // as one certificate, and a parse failure is rethrown as code 271 with the
                // original exception attached.
                if ( format == 8 || format == 9 )
                {
                    try
                    {
                        StoreEntry entry = new StoreEntry();
                        entry.Certificate = CertificateStore2.ParseCertificate( CertDataHelper.NB(data) );
                        entry.Alias = CertificateStore2.GetSubjectName(entry.Certificate);
                        Entries.Add( entry );
                    }
                    catch ( CertStoreException ex )
                    {
                        throw new CertStoreException( ex, 271, "Invalid certificate." );
                    }
                }
                else
                {
                    // Formats 10 and 13 try the dfq reader. If it matches, group 2 supplies the
                    // key bytes; otherwise the input bytes are used as they are. Either way the
                    // bytes become RawPublicKey and are decoded as SSH2 PUBLIC with empty password
                    // and headers.
                    if ( format == 13 || format == 10 )
                    {
                        reader = CertDataHelper.dfq.PI(text);
                        if ( reader.Wk() )
                        {
                            text = reader.PI(2);
                            data = ByteConverter.Wu(text);
                        }

                        RawPublicKey = data;
                        ActiveKey = CertificateStore2.DecodeKey( data, "", "", "PUBLIC", "SSH2 PUBLIC", KeyComment );
                    }
                    else
                    {
                        // Formats 14 and 15 need the dfr reader to match, and ParsePuttyKey then
                        // takes its groups. Text that does not match is rejected with code 271.
                        if ( format == 14 || format == 15 )
                        {
                            reader = CertDataHelper.dfr.PI(text);

                            if ( reader.Wk() )
                            {
                                ActiveKey = CertificateStore2.ParsePuttyKey(reader, Passphrase, KeyComment);
                            }
                            else
                            {
                                throw new CertStoreException( 271, "Cannot open certificate store: PPK encoding method is unknown.");
                            }
                        }
                        else
                        {
                            // Formats 16 and 17 are accepted only if the text contains one of the
                            // three element names. The test is a substring search, so a name
                            // appearing anywhere in the text, even outside an element, passes it.
                            if ( format == 16 || format == 17 )
                            {

                                if ( text.IndexOf("DSAKeyValue") >= 0 || text.IndexOf("RSAKeyValue" ) >= 0 || text.IndexOf("X509Data") >= 0 )
                                {
                                    // WM(true) is set before WD loads the text. The parsed dpe
                                    // element is then walked by ReadXmlKeys, which appends
                                    // certificates straight into Entries and collects keys in a
                                    // separate list.
                                    XmlKeyDocument document = new XmlKeyDocument(null,new Object());
                                    document.WM(true);
                                    document.WD(text);

                                    ExtensionList keys = new ExtensionList();
                                    CertificateStore2.ReadXmlKeys(document.dpe, KeyComment, Entries, keys);

                                    // The load is rejected when the walk found neither a new
                                    // certificate nor a key. Comparing with entryCount rather than
                                    // zero matters when Entries already held items from an earlier
                                    // load.
                                    if ( Entries.Nx() <= entryCount && keys.Nx() <= 0 )
                                    {
                                        throw new CertStoreException(271, "Cannot open certificate store: XML encoding method is unknown.");
                                    }


                                    // Only the first key in document order becomes ActiveKey, and
                                    // any further keys in the XML are dropped.
                                    if ( keys.Nx() > 0 )
                                    {
                                        ActiveKey = (KeyInfo) keys.cz(0);
                                    }
                                }
                                else
                                {
                                    throw new CertStoreException(271, "Cannot open certificate store: XML encoding method is unknown.");
                                }

                            }
                            else
                            {
                                // This is reached by every format not handled above when no record
                                // was found, for example 6, 7, 11 or 12.
                                string message = "Cannot open certificate store: could not read store data.";
                                throw new CertStoreException( 271, message );
                            }
                        }
                    }
                }
            }

            // A key-only load still gets an entry: when no entry was added and ActiveKey.Nq() is
            // non-null, a generated certificate is stored with HasPrivateKey set. For example, one
            // RSA PRIVATE record adds one generated entry, while a load with a certificate plus a
            // key generates nothing.
            if ( Entries.Nx() == entryCount && ActiveKey != null && ActiveKey.Nq() != null )
            {
                StoreEntry entry = new StoreEntry();
                entry.Certificate = CertificateStore2.CreateSelfSignedCertificate( ActiveKey );

                entry.Alias = CertificateStore2.GetSubjectName(entry.Certificate);
                entry.HasPrivateKey = true;
                Entries.Add( entry );
            }
            }
        }

        /// <summary>
        /// Wraps a loaded key in a generated certificate so a key-only store can still answer
        /// certificate lookups. It is called from ParseStoreData after a load that added no
        /// certificate.
        /// </summary>
        private static CertificateWrapper CreateSelfSignedCertificate( KeyInfo key )
        {
            CertificateWrapper wrapper = new CertificateWrapper();

            object keyPair = null;
            // NO() == 1 takes the RSA provider path. Every other kind is cast to the DSA types.
            if ( key.NO() == 1 )
            {
                keyPair = CertDataHelper.HF( (RsaKeyProvider) key.Nq(), (RsaKeyInfo) key.NL() );
            }
            else
            {
                keyPair = CertDataHelper.Hr( (DsaKeyProvider) key.Nq(), (DsaKeyInfo) key.NL() );
            }

            try
            {
                // The subject is "CN=pem_key_" followed by Wx(), and GetSubjectName later reads it
                // back as the entry alias. A CryptographicException from t is rethrown wrapped in
                // CertStoreException.
                wrapper.t = CertDataHelper.t( keyPair, "CN=pem_key_" + ByteConverter.Wx(), 1, 365, (Certificate) null, (ExtensionList) null, "SHA1" );
            }
            catch ( System.Security.Cryptography.CryptographicException ex )
            {
                throw new CertStoreException(ex);
            }

            return wrapper;
        }

        private static CertificateWrapper ParseCertificate( byte[] data )
        {
            CertificateWrapper wrapper = new CertificateWrapper();
            // Any exception from EA is not caught here and reaches ParseStoreData's caller. The
            // exception is that for formats 8 and 9, a CertStoreException is rewrapped there as
            // "Invalid certificate."
            wrapper.EA( data );

            CertificateWrapper result = wrapper;
            return result;    
        }

        /// <summary>
        /// A depth-first walk that stops at the first recognised element on each branch: X509Data
        /// adds a certificate, RSAKeyValue or DSAKeyValue adds a key, and any other element is
        /// searched through its children. Keys therefore land in document order, which makes
        /// ParseStoreData's first key the first one in the text.
        /// </summary>
        private static void ReadXmlKeys( XmlElement node, string comment, ExtensionList entries, ExtensionList keys )
        {
            XmlElement child;
            StoreEntry entry;

            // A null element ends the walk, which also covers a document whose dpe element is
            // null.
            if ( node == null )
            {
                return;
            }

            // Other children of X509Data are ignored, and the element is not searched any deeper,
            // so key elements nested inside it are never seen.
            if ( node.Wk("X509Data") )
            {
                child = node.Wr("X509Certificate");
                if ( child != null )
                {
                    entry = new StoreEntry();
                    entry.Certificate = CertificateStore2.ParseCertificate( ByteConverter.WG(child.WY()) );
                    entry.Alias = CertificateStore2.GetSubjectName(entry.Certificate);
                    entries.Add( entry );
                }
            }
            else
            {
                if ( node.Wk("RSAKeyValue") )
                {
                    
                    // Each known child name fills one field from its text through WG. Fields with
                    // no matching child stay null, and child elements with other names are
                    // skipped.
                    System.Security.Cryptography.RSAParameters rsaParameters = new System.Security.Cryptography.RSAParameters();

                    for ( int index = 0; index < node.WA(); index++ )
                    {
                        child = node.WF(index);
                        if ( child.Wk("Modulus") )
                        {
                            rsaParameters.Modulus = ByteConverter.WG( child.WY() );
                        }
                        else if ( child.Wk("Exponent") )
                        {
                            rsaParameters.Exponent = ByteConverter.WG( child.WY() );
                        }
                        else if ( child.Wk("D") )
                        {
                            rsaParameters.D = ByteConverter.WG( child.WY() );
                        }
                        else if ( child.Wk("P") )
                        {
                            rsaParameters.P = ByteConverter.WG( child.WY() );
                        }
                        else if ( child.Wk("Q") )
                        {
                            rsaParameters.Q = ByteConverter.WG( child.WY() );
                        }
                        else if ( child.Wk("InverseQ") )
                        {
                            rsaParameters.InverseQ = ByteConverter.WG( child.WY() );
                        }
                    }

                    // The key is added even when Modulus or Exponent was never found;
                    // RsaKeyParameters receives the struct with whatever fields were set.
                    keys.Add( new RsaKeyParameters( rsaParameters, comment ) );
                }
                else
                {
                    if ( node.Wk("DSAKeyValue") )
                    {
                        // The DSA walk follows the same pattern with P, Q, G, Y and X. For
                        // example, a value with no X child produces parameters whose X stays null.
                        System.Security.Cryptography.DSAParameters dsaParameters = new System.Security.Cryptography.DSAParameters();

                        for ( int index = 0; index < node.WA(); index++ )
                        {
                            child = node.WF(index);
                            if ( child.Wk("P") )
                            {
                                dsaParameters.P = ByteConverter.WG( child.WY() );
                            }
                            else if ( child.Wk("Q") )
                            {
                                dsaParameters.Q = ByteConverter.WG( child.WY() );
                            }
                            else if ( child.Wk("G") )
                            {
                                dsaParameters.G = ByteConverter.WG( child.WY() );
                            }
                            else if ( child.Wk("Y") )
                            {
                                dsaParameters.Y = ByteConverter.WG( child.WY() );
                            }
                            else if ( child.Wk("X") )
                            {
                                dsaParameters.X = ByteConverter.WG( child.WY() );
                            }
                        }

                        keys.Add( new DsaKeyParameters( dsaParameters, comment ) );
                    }
                    else
                    {
                        // Unrecognised elements are searched child by child with the same entry
                        // and key lists, so a key wrapped in any depth of other elements is still
                        // found.
                        for ( int index = 0; index < node.WA(); index++ )
                        {
                            CertificateStore2.ReadXmlKeys( node.WF(index), comment, entries, keys );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a key whose text matched the dfr pattern. Group 3 is passed to X together with the
        /// password and the group 8 blob, and group 6 is the public blob.
        /// </summary>
        private static KeyInfo ParsePuttyKey( RecordReader reader, string password, string comment )
        {
            string encryption = reader.PI(3);
            string publicBlob = reader.PI(6);
            string privateBlob = reader.PI(8);

            // The private blob goes through X before the algorithm name is read, so any exception
            // from X surfaces before the algorithm check.
            SshBufferReader privateReader = new SshBufferReader(CertDataHelper.X( CertDataHelper.NB(ByteConverter.Wu(privateBlob)), password, encryption));
            SshBufferReader publicReader = new SshBufferReader(CertDataHelper.NB(ByteConverter.Wu(publicBlob)));

            string algorithm = "";

            try
            {
                // The first string read from the public blob names the algorithm. A read failure
                // is rewrapped as code 271 with the original attached.
                algorithm = publicReader.Pc();
            }
            catch ( CertStoreException ex ) 
            {
                string message = "Cannot open certificate store: unknown key structure. Please verify that the PEM data is correctly encoded.";
                throw new CertStoreException(ex, 271, message);
            }

            KeyInfo key;
            // Only ssh-rsa and ssh-dss are accepted. Both readers are handed to the key
            // constructor after the algorithm name has been read from the public one.
            if ( ByteConverter.EM( algorithm, "ssh-rsa") )
            {
                key = new SshRsaKey( publicReader, privateReader, comment );
            }
            else if ( ByteConverter.EM( algorithm, "ssh-dss" ) )
            {
                key = new SshDsaKey( publicReader, privateReader, comment );
            }
            else
            {
                throw new CertStoreException(271, "Cannot open certificate store: unrecognized SSH public key algorithm.");
            }

            return key;
        }

        /// <summary>
        /// Wu turns the record body text into bytes before DecodeKey. ParseStoreData uses this for
        /// record bodies, while the format 10/13 fallback calls DecodeKey with bytes directly.
        /// </summary>
        private static KeyInfo DecodePemKey( string content, string password, string headers, string kind, string type, string comment )
        {
            KeyInfo key = CertificateStore2.DecodeKey( ByteConverter.Wu(content), password, headers, kind, type, comment );
            return key;
        }

        /// <summary>
        /// Chooses a key class from the type string. SSH2 ENCRYPTED PRIVATE and SSH2 PUBLIC read
        /// SSH buffers, and every other type is treated as RSA or DSA, PRIVATE or PUBLIC, according
        /// to kind. A type that matches no class leaves key null and ends in the code 271 error.
        /// </summary>
        private static KeyInfo DecodeKey( byte[] data, string password, string headers, string kind, string type, string comment )
        {
            byte[] iv = null;
            string cipher = null;

            bool isPrivate = ( kind != null && ByteConverter.EM(kind, "PRIVATE") );
            KeyInfo key = null;

            // Headers are scanned only when present. Each non-empty value is trimmed, and a
            // DEK-Info value is split on commas into the cipher name and the IV text. A later
            // DEK-Info header replaces an earlier one.
            if ( headers != null && headers.Length > 0 )
            {
                RecordReader headerReader = CertDataHelper.dfp.PI(headers);
                if ( headerReader.Wk() )
                {
                    do
                    {
                        string name = headerReader.PI(1);
                        string value = headerReader.PI(2);

                        if ( value != null && value.Length > 0 )
                        {
                            value = value.Trim();
                            if ( ByteConverter.EM( name, "DEK-Info" ) )
                            {
                                string[] parts = ByteConverter.GP(value, ",", true);
                                cipher = parts[0];
                                // The second part goes through Wu and then EG with 8. Without a
                                // DEK-Info header, both iv and cipher stay null.
                                iv = ByteConverter.EG( 8, ByteConverter.Wu(parts[1]) );
                            }
                        }
                    } while ( headerReader.Wx() );
                }
            }
            
            // NB is applied once before the type dispatch, so every branch below works on the same
            // transformed bytes.
            data = CertDataHelper.NB(data);

            if ( ByteConverter.EM( type, "SSH2 ENCRYPTED PRIVATE" ) )
            {
                SshBufferReader reader = new SshBufferReader(data);
                // The buffer must start with the fixed value checked here; anything else is
                // rejected with code 271 naming the type. The next PE value is read and discarded
                // so that the reader reaches the format and cipher strings.
                if ( reader.PE() != 1064303083 )
                {
                    string message = "Cannot open certificate store: invalid header in \"" + type + "\" data.";
                    throw new CertStoreException(271, message);
                }

                reader.PE();
                string keyFormat = reader.Pc();
                // The cipher read from the buffer replaces any DEK-Info cipher. B is then called
                // with a null IV and true, unlike the PEM private path below.
                cipher = reader.Pc();

                data = reader.NO();
                data = CertDataHelper.B( data, password, cipher, null, true );

                // The format string is lower-cased before the prefix checks, so the case of the
                // stored name does not matter. A name with neither prefix leaves key null.
                keyFormat = keyFormat.ToLower();
                if ( keyFormat.StartsWith("if-modn{sign{rsa") )
                {
                    key = new EncryptedOpenSshRsaKey( data, comment );
                }
                else if ( keyFormat.StartsWith("dl-modp{sign{dsa") )
                {
                    key = new EncryptedOpenSshDsaKey( data, comment );    
                }
            }
            else
            {
                // SSH2 PUBLIC arrives both from unlabelled format 10/13 public records and from
                // the format 10/13 fallback in ParseStoreData.
                if ( ByteConverter.EM( type, "SSH2 PUBLIC") )
                {
                    SshBufferReader reader = new SshBufferReader(data);
                    string algorithm = "";

                    try
                    {
                        // A read failure on the algorithm name is rewrapped as code 271. Only
                        // ssh-rsa and ssh-dss build a key, and any other name throws at once.
                        algorithm = reader.Pc();
                    }
                    catch ( CertStoreException ex )
                    {
                        string message = "Cannot open certificate store: unknown key structure. Please verify that the PEM data is correctly encoded.";
                        throw new CertStoreException(ex, 271, message);
                    }

                    if ( ByteConverter.EM( algorithm, "ssh-rsa" ) )
                    {
                        key = new SshRsaPublicKey( reader, comment );
                    }
                    else if ( ByteConverter.EM(algorithm, "ssh-dss") )
                    {
                        key = new SshDsaPublicKey( reader, comment );
                    }
                    else
                    {
                        string message = "Cannot open certificate store: unrecognized SSH public key algorithm.";
                        throw new CertStoreException(271, message);
                    }
                }
                else
                {
                    // Private keys go through B with the password and the DEK-Info cipher and IV,
                    // both null when no such header exists, and then RSA PRIVATE or DSA PRIVATE
                    // picks the class. Public keys skip B entirely.
                    if ( isPrivate )
                    {
                        data = CertDataHelper.B( data, password, cipher, iv, false );
                        if ( ByteConverter.EM( type, "RSA PRIVATE") )
                        {
                            key = new RsaPrivateKey(  data, comment );
                        }
                        else if ( ByteConverter.EM( type, "DSA PRIVATE" ) )
                        {
                            key = new DsaPrivateKey( data, comment );
                        }  
                    }
                    else
                    {
                        if ( ByteConverter.EM( type, "RSA PUBLIC" ) )
                        {
                            key = new RsaPublicKey(  data, comment );
                        }
                        else if ( ByteConverter.EM( type, "DSA PUBLIC") )
                        {
                            key = new DsaPublicKey(  data, comment );
                        }     
                    }
                }
            }


            // Every branch that builds no key ends here, so one message covers unknown private and
            // public types alike, for example type EC PRIVATE or RSA PUBLIC with kind PRIVATE.
            if ( key == null )
            {
                string message = "Cannot open certificate store: the private key format is unknown.";
                throw new CertStoreException(271, message );
            }


            KeyInfo result = key;
            return result;
        }

        /// <summary>
        ///  Returns the certificate that matches the specified
        ///  issuer name and serial number.
        /// </summary>
        /// <param name="issuer">
        ///  Issuer name.
        /// </param>
        /// <param name="serialNumber">
        ///  Serial number.
        /// </param>
        /// <returns cref="CertStore.CertificateInfo">
        ///  A certificate that is installed in the
        ///  certificate store that matches the issuer and
        ///  the serial number.
        /// </returns>
        public virtual CertificateInfo FindCertificate( string issuer, string serialNumber )
        {
            // Issuer and serial must both be non-empty for the issuer path. With either one empty,
            // FindMatchingCertificate falls back to subject matching with an empty subject, which
            // every subject contains, so the first entry becomes the candidate unless a later
            // check replaces it.
            CertificateInfo info = this.FindMatchingCertificate( issuer, serialNumber, "", null );
            return info;
        }

        /// <summary>
        ///  Returns the certificate that matches the specified
        ///  subject or encoded certificate data.
        /// </summary>
        /// <param name="subject">
        ///  Subject of the certificate, or "*" for any.
        /// </param>
        /// <param name="encoded">
        ///  Encoded certificate data.
        /// </param>
        /// <returns cref="CertStore.CertificateInfo">
        ///  A certificate that is installed in the
        ///  certificate store that matches the subject or
        ///  the encoded data.
        /// </returns>
        public virtual CertificateInfo FindCertificate( string subject, byte[] encoded )
        {
            // Passing an empty issuer and serial always selects the subject and encoded-data path.
            CertificateInfo info = this.FindMatchingCertificate( "", "", subject, encoded );
            return info;
        }

        /// <summary>
        ///  Internal implementation of the Get method. Returns 
        ///  a certificate that matches the specified information.
        /// </summary>
        /// <param name="issuer">
        ///  Issuer name.
        /// </param>
        /// <param name="serialNumber">
        ///  Serial number.
        /// </param>
        /// <param name="subject">
        ///  Subject information.
        /// </param>
        /// <param name="encoded">
        ///  Encoded certificate data.
        /// </param>
        /// <exception cref="CertStore.CertStoreException">
        ///  Thrown if no certificate or key is found.
        /// </exception>
        /// <returns cref="CertStore.CertificateInfo">
        ///  Certificate matching the information provided.
        /// </returns>
        protected internal virtual CertificateInfo FindMatchingCertificate( string issuer, string serialNumber, string subject, byte[] encoded )
        {
            StoreEntry match = null;
            for ( int index = 0; index < Entries.Nx(); index++ )
            {
                StoreEntry entry = (StoreEntry) Entries.cz(index);

                // On the issuer path every entry is compared, and the last one matching both
                // values wins. The serial comparison ignores case; the issuer comparison does not.
                if ( issuer.Length > 0 && serialNumber.Length > 0 )
                {
                    string entryIssuer = this.GetIssuerName( entry.Certificate );
                    string entrySerial = this.GetSerialNumber( entry.Certificate );
                    if ( entryIssuer.Equals(issuer) && entrySerial.ToUpper().Equals(serialNumber.ToUpper()) )
                    {
                        match = entry;
                    }
                }
                else
                {

                    // On the subject path, "*" or an EM match stops the loop at once. Otherwise
                    // the first entry whose subject contains the text, ignoring case, is kept, but
                    // a later entry whose bytes pass Es replaces it. For example, subjects
                    // CN=Alpha and CN=Beta with subject "alp" pick CN=Alpha.
                    string entrySubject = CertificateStore2.GetSubjectName(entry.Certificate);

                    if ( subject.Equals("*") )
                    {
                        match = entry;
                        break;
                    }

                    if ( ByteConverter.EM(entrySubject, subject) )
                    {
                        match = entry;
                        break;
                    }

                    if ( match == null && entrySubject.ToLower().IndexOf( subject.ToLower() ) > -1 )
                    {
                        match = entry;
                    }

                    if ( ByteConverter.Es(encoded, this.GetEncodedKey( entry.Certificate )) )
                    {
                        match = entry;
                    }
                }

            }

            CertificateInfo info = new CertificateInfo();

            // A non-empty RawPublicKey wins over any matched entry: the info is built from the raw
            // key, and the loop's result is ignored.
            if ( RawPublicKey != null && RawPublicKey.Length > 0 )
            {
                info.Ws( RawPublicKey );
                // Kinds 1 and 2 map to the same type values that GetKeyType returns for RSA and
                // DSA certificates.
                if ( ActiveKey.NO() == 1 )
                {
                    info.Wr( Certificate.dfa );
                }
                else if ( ActiveKey.NO() == 2 )
                {
                    info.Wr( Certificate.G );
                }

                byte[] keyBytes = CertConstants.cyv;
                // The raw bytes are checked against the dfo record pattern. Without a match NB is
                // applied, with one NW is, and HA then runs with MD5, SHA1 and SHA256 over the
                // resulting bytes.
                RecordReader reader = CertDataHelper.dfo.PI( ByteConverter.WD( RawPublicKey ) );
                if ( !reader.Wk() )
                {
                    keyBytes = CertDataHelper.NB(RawPublicKey);
                }
                else
                {
                    keyBytes = CertDataHelper.NW(RawPublicKey);
                }

                info.WA( CertDataHelper.HA("MD5", keyBytes) );
                info.WY( CertDataHelper.HA("SHA1", keyBytes) );
                info.WI( CertDataHelper.HA("SHA256", keyBytes) );

                if ( ActiveKey != null )
                {
                    info.WF( ActiveKey.NF() );
                }
            }
            else if ( match != null )
            {
                // On the certificate path, Subject is cached on the store. HA runs over the same
                // bytes that GetEncodedKey returns and Ws stores, so all three digests cover
                // exactly those bytes.
                this.Subject = CertificateStore2.GetSubjectName(match.Certificate);
                byte[] certBytes = this.GetEncodedKey(match.Certificate);
                info.Ws( certBytes );
                info.Wk( this.GetValidFrom(match.Certificate) );
                info.Wx( this.GetValidTo(match.Certificate) );
                info.WD( this.GetExtensions(match.Certificate) );
                info.Wu( this.GetIssuerName(match.Certificate) );
                info.WM( match.Alias );
                info.Wr( this.GetKeyType(match.Certificate) );
                info.WF( this.GetKeySize(match.Certificate) );
                info.Wq( this.GetSerialNumber(match.Certificate) );
                info.WL( this.GetSignatureAlgorithm(match.Certificate) );
                info.WO( this.Subject );
                info.WA( CertDataHelper.HA("MD5", certBytes) );
                info.WY( CertDataHelper.HA("SHA1", certBytes) );
                info.WI( CertDataHelper.HA("SHA256", certBytes) );
                info.Wz( this.GetVersion(match.Certificate) );
                info.Wv( match.FriendlyName );
                info.Bt( match.HasPrivateKey );
            }
            else
            {
                // With neither a raw key nor a match, an info with no fields set is still returned
                // when a key is loaded. Only a store without a key throws code 272.
                if ( ActiveKey == null )
                {
                    throw new CertStoreException(272, "Cannot find specified certificate." );
                }
            }

            // ResultBytes changes only on a normal return; the 272 exception leaves the previous
            // value in place.
            ResultBytes = info.Wq();
            return info;
        }

        /// <summary>
        ///  This method does not do anything for this store 
        ///  implementation.
        /// </summary>
        /// <param name="name">
        ///  Not used.
        /// </param>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual void Remove( string name ) 
		{
            throw new CertStoreException( 702, "Not implemented." );
		}

        /// <summary>
        ///  Returns the certificate data associated with this certificate
        ///  as a DER encoded block.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  DER encoded block.
        /// </returns>
        protected internal byte[] GetEncodedKey( CertificateWrapper cert )
        {
            // Pz is applied to the wrapper's cY() result. GetCertificateChain, EnumerateEntries,
            // the matching loops and the digest code all use these bytes, so they agree on one
            // encoding.
            byte[] encoded = ByteConverter.Pz( cert.cY() );
            return encoded;
        }

        /// <summary>
        ///  Returns the "not before" date of the certificate. Uses
        ///  the "dd-mmm-yyyy hh:mm:ss format.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Date formatted for display.
        /// </returns>
        protected internal string GetValidFrom( CertificateWrapper cert )
        {
            // The not-before text goes straight to cY, without the two-digit-year step that
            // GetValidTo applies. The pattern gives a two-digit day, a three-letter month, a
            // four-digit year and a 24-hour time.
            System.DateTime date = DateHelper.cY(cert.t.t.drl.t.t);
            string formatted = DateHelper.Hr(date, "dd-MMM-yyyy HH:mm:ss");
            return formatted;
        }

        /// <summary>
        ///  Returns the "not after" date of the certificate. Uses
        ///  the "dd-mmm-yyyy hh:mm:ss format.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Date formatted for display.
        /// </returns>
        protected internal string GetValidTo( CertificateWrapper cert )
        {
            // A 13-character value carries a two-digit year. A value whose first two digits are 12
            // gets "20" in front, while one starting with 75 is passed on unchanged, as are values
            // of any other length.
            string value = cert.t.t.drl.G.t;

            if ( value.Length == 13 )
            {
                int year = ByteConverter.Wc( ByteConverter.GJ( value, 0, 2 ) );
                if ( year < 50 )
                {
                    value = "20" + value;
                }
            }

            System.DateTime date = DateHelper.cY(value);
            string formatted = DateHelper.Hr(date, "dd-MMM-yyyy HH:mm:ss");
            return formatted;    
        }

        /// <summary>
        ///  Returns the X509 extensions from the certificate.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  X509 extensions from the certificate.
        /// </returns>
        protected internal ExtensionList GetExtensions( CertificateWrapper cert )
        {
            // Extensions are read only when H.G is true; otherwise an empty list is returned
            // rather than null.
            ExtensionList list = new ExtensionList();
            if ( cert.t.t.H.G )
            {
                CertificateExtensionList extensions = new CertificateExtensionList();
                extensions.EA( cert.t.t.H.cxy );

                for ( int index = 0; index < extensions.cA(); index++ )
                {
                    ExtensionEntry extension = (ExtensionEntry) extensions.EL(index);
                    // The third CertExtension argument is true only when dsq.cA() holds and
                    // dsq.cxy starts with a non-zero byte. The && keeps cxy[0] from being read
                    // when cA() is false.
                    list.Add( new CertExtension( extension.t.t, extension.dsr.cxy, extension.dsq.cA() && extension.dsq.cxy[0] != 0 ) );
                }
            }

            ExtensionList result = list;
            return result;
        }

        /// <summary>
        ///  Returns a description of the issuer of the certificate.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Description of the certificate issuer.
        /// </returns>
        protected internal string GetIssuerName( CertificateWrapper cert )
        {
            // Builds a comma-separated type=value list over every attribute of every relative
            // name, in order. Tag 30 values are decoded as UTF-16BE and others through Wx, a value
            // containing a comma is quoted, and cv replaces the type when it returns non-null. For
            // example, values "a,b" and "x" mapped to CN and O give CN="a,b", O=x.
            ExtensionList names = cert.t.t.drk.t.cyd;

            string result = CertConstants.cyx;
            for ( int nameIndex = 0; nameIndex < names.Nx(); nameIndex++ )
            {
                RelativeName relativeName = (RelativeName) names.cz(nameIndex);
                ExtensionList attributes = relativeName.cyd;

                for ( int attributeIndex = 0; attributeIndex < attributes.Nx(); attributeIndex++ )
                {
                    NameAttribute attribute = (NameAttribute) attributes.cz(attributeIndex);

                    string type = attribute.t.t;
                    string value = CertConstants.cyx;

                    if ( attribute.dqs.t == 30 )
                    {
                        value = ByteConverter.EF( attribute.dqs.cxy, "UTF-16BE" );
                    }
                    else
                    {
                        value = ByteConverter.Wx(attribute.dqs.cxy);
                    }

                    if ( value.IndexOf(",") >= 0 )
                    {
                        value = "\"" + value + "\"";
                    }

                    if ( CertDataHelper.cv( type ) != null )
                    {
                        type = CertDataHelper.cv( type );
                    }
                    
                    result = result + (result.Length > 0 ? ", " : CertConstants.cyx) + type + "=" + value;
                }
            }


            return result;
        }

        /// <summary>
        ///  Returns the public key of the certificate as a PEM
        ///  formatted string.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  PEM formatted public key.
        /// </returns>
        protected internal static  string GetPublicKeyPem( CertificateWrapper cert )
        {
            // cY() of the key info gives the bytes to wrap. The RSA or DSA algorithm value selects
            // the EW label, and any other algorithm is passed to Wx without a label.
            byte[] keyBytes = cert.t.t.drm.cY();

            string algorithm = cert.t.t.drm.t.t.t;

            if ( algorithm.Equals(AlgorithmOids.E) )
            {
                keyBytes = ByteConverter.EW( keyBytes, "RSA PUBLIC KEY" );
            }
            else if ( algorithm.Equals(AlgorithmOids.t) )
            {
                keyBytes = ByteConverter.EW( keyBytes, "DSA PUBLIC KEY" );
            }

            string pem = ByteConverter.Wx(keyBytes);
            return pem;
        }

        /// <summary>
        ///  Returns a formatted string of the type of public
        ///  key (that is in the certificate) so it can be 
        ///  displayed to the user.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Public key type.
        /// </returns>
        protected internal string GetKeyType( CertificateWrapper cert )
        {
            // These are the same values that FindMatchingCertificate and ExportPublicKey derive
            // from ActiveKey.NO(), so ExportPublicKey can compare either source against
            // Certificate.dfa and Certificate.G.
            string algorithm = cert.t.t.drm.t.t.t;
            string type;

            if ( algorithm.Equals(AlgorithmOids.E) )
            {
                type = Certificate.dfa;
            }
            else if ( algorithm.Equals(AlgorithmOids.t) )
            {
                type = Certificate.G;
            }
            else
            {
                type = "";
            }

            return type;
        }

        /// <summary>
        ///  Returns the length of the public key associated
        ///  with the certificate.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Length of the public key.
        /// </returns>
        protected internal int GetKeySize( CertificateWrapper cert )
        {
            // The RSA size comes from the bytes BuildPublicKey uses as the modulus, and the DSA
            // size from the bytes it uses as y. Any other key type reports 0.
            PublicKeyValue value = cert.t.t.drm.drh;

            int size;

            if ( value is RsaPublicKeyValue )
            {
                size = this.RoundKeyBits( ((RsaPublicKeyValue)value).t.cxy );
            }
            else if ( value is DsaPublicKeyValue )
            {
                size = this.RoundKeyBits( ((DsaPublicKeyValue)value).cxy );
            }
            else
            {
                size = 0;
            }

            return size;
        }

        private int RoundKeyBits( byte[] data )
        {
            int bits = (new BigIntegerBlob(data)).cB();
            // The cB() count is rounded up to a multiple of 8: 1023 gives (1030 / 8) * 8 = 1024,
            // while 2048 stays 2048 and 0 stays 0.
            int rounded = (((bits + 7) / 8) * 8);

            return rounded;
        }

        /// <summary>
        ///  Returns the serial number associated with the certificate. 
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Serial number as upper case hexadecimal text.
        /// </returns>
        protected internal string GetSerialNumber( CertificateWrapper cert )
        {
            byte[] serial = cert.t.t.dri.cxy;

            // The cJ(16) text is upper-cased and left-padded with "0" until it has two characters
            // per serial byte, so a 3-byte serial yielding "A1B" becomes "000A1B".
            // FindMatchingCertificate upper-cases both sides before comparing serials.
            string hex = ( new BigIntegerBlob(1,serial) ).cJ( 16 ).ToUpper();
            for ( int length = hex.Length; length < serial.Length * 2; length++ )
            {
                hex = "0" + hex;
            }

            return hex;
        }

        /// <summary>
        ///  Returns the name of the algorithm used to sign the certificate.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Name of the algorithm used to sign the certificate.
        /// </returns>
        protected internal string GetSignatureAlgorithm( CertificateWrapper cert )
        {
            string algorithm = cert.t.drs.t.t;

            // Four algorithm values get fixed names here; every other value is resolved through
            // Nu.
            if ( algorithm.Equals(AlgorithmOids.GF) )
            {
                return "sha1RSA";
            }
            else if ( algorithm.Equals(AlgorithmOids.P) )
            {
                return "RSA_SHA1RSA";
            }
            else if ( algorithm.Equals(AlgorithmOids.G) )
            {
                return "DATA_STRUCTURE";
            }
            else if ( algorithm.Equals(AlgorithmOids.N) )
            {
                return "RSA_MD5";
            }

            return CertDataHelper.Nu( algorithm );
        }

        /// <summary>
        ///  Returns the subject information of the certificate.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Subject information.
        /// </returns>
        protected internal static string GetSubjectName( CertificateWrapper cert )
        {
            ExtensionList names = cert.t.t.G.t.cyd;

            string result = CertConstants.cyx;
            for ( int nameIndex = 0; nameIndex < names.Nx(); nameIndex++ )
            {
                RelativeName relativeName = (RelativeName) names.cz(nameIndex);
                ExtensionList attributes = relativeName.cyd;
                for ( int attributeIndex = 0; attributeIndex < attributes.Nx(); attributeIndex++ )
                {
                    NameAttribute attribute = (NameAttribute) attributes.cz(attributeIndex);

                    string type = attribute.t.t;
                    string value = CertConstants.cyx;

                    if ( attribute.dqs.t == 30 )
                    {
                        value = ByteConverter.EF( attribute.dqs.cxy, "UTF-16BE" );
                    }
                    else
                    {
                        value = ByteConverter.Wx(attribute.dqs.cxy);
                    }

                    if ( value.IndexOf(",") >= 0 )
                    {
                        value = "\"" + value + "\"";
                    }

                    if ( CertDataHelper.cv( type ) != null )
                    {
                        type = CertDataHelper.cv( type );
                    } 

                    result = result + (result.Length > 0 ? ", " : CertConstants.cyx) + type + "=" + value;
                }
            }

            return result;
        }

        /// <summary>
        ///  Returns the version of the X509 certificate.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  "V1", "V2", "V3" or the empty string.
        /// </returns>
        protected internal string GetVersion( CertificateWrapper cert )
        {
            // The stored version counts from 0, so 0, 1 and 2 give V1, V2 and V3, and any other
            // value gives an empty string.
            switch ( ((CertVersionInfo)cert.t.t.t.t).t )
            {
                case 0:
                    return "V1";
                case 1:
                    return "V2";
                case 2:
                    return "V3";
            }

            return "";
        }

        /// <summary>
        ///  Returns the private key of the loaded key.
        /// </summary>
        /// <param name="name">
        ///  Not used.
        /// </param>
        /// <param name="password">
        ///  Not used.
        /// </param>
        /// <returns>
        ///  The private key associated with the internal certificate
        ///  key.
        /// </returns>
        public virtual IPrivateKey GetPrivateKey( string name, string password )
        {
            IPrivateKey key;

            // name and password are ignored, and the result depends only on ActiveKey, so a store
            // holding certificates but no key returns null.
            if ( ActiveKey != null )
            {
                key = ActiveKey.Nq();
            }
            else
            {
                key = null;
            }
        
            return key;
        }

        /// <summary>
        ///  Returns the public key of the loaded key or of the
        ///  matching certificate.
        /// </summary>
        /// <param name="subject">
        ///  Subject of the certificate, or "*" for any.
        /// </param>
        /// <param name="encoded">
        ///  Encoded certificate data.
        /// </param>
        /// <exception cref="CertStore.CertStoreException">
        ///  Thrown if an error happens during processing.
        /// </exception>
        /// <returns>
        ///  Returns the public key associated with the
        ///  internal certificate key.
        /// </returns>
        public virtual PublicKeyData GetPublicKey( string subject, byte[] encoded )
        {
            StoreEntry match;

            // A loaded key always wins, whatever subject or encoded data is passed. Entries are
            // searched only when ActiveKey is null.
            if ( ActiveKey != null )
            {
                return ActiveKey.NL();
            }
            
            match = null;
            for ( int index = 0; index < Entries.Nx(); index++ )
            {
                StoreEntry entry = (StoreEntry) Entries.cz(index);

                // Unlike FindMatchingCertificate, "*" does not stop the loop, so it picks the last
                // entry, and the exact and substring checks here are case-sensitive. A later
                // encoded-data match still replaces the choice.
                if ( subject.Equals("*") )
                {
                    match = entry;
                }
                else if ( CertificateStore2.GetSubjectName(entry.Certificate).Equals(subject) )
                {
                    match = entry;
                }
                else if ( match == null && CertificateStore2.GetSubjectName(entry.Certificate).IndexOf(subject) > -1 )
                {
                    match = entry;
                }

                if ( ByteConverter.Es(encoded, this.GetEncodedKey(entry.Certificate)) )
                {
                    match = entry;
                }
            }


            // With no match, BuildPublicKey receives null and returns null, so the caller gets
            // null rather than an exception.
            return this.BuildPublicKey( match != null ? match.Certificate : null );
        }

        /// <summary>
        ///  Returns the public key that is associated with a
        ///  certificate.
        /// </summary>
        /// <param name="cert">
        ///  Certificate.
        /// </param>
        /// <returns>
        ///  Public key associated with the certificate.
        /// </returns>
        protected internal PublicKeyData BuildPublicKey( CertificateWrapper cert )
        {
            // Null returns null. RSA and DSA values build a key through the factory, and any other
            // key type throws code 280 from outside the try blocks.
            if ( cert == null )
            {
                return null;
            }

            PublicKeyData key = null;
            PublicKeyValue value = cert.t.t.drm.drh;

            if ( value is RsaPublicKeyValue )
            {
                try
                {

                    // The modulus and exponent come from fields t and G of the RSA value. Any
                    // exception while building the key becomes code 280, and the original
                    // exception is not attached.
                    AsymmetricAlgorithmFactory factory = AsymmetricAlgorithmFactory.Er("RSA");
                    BigIntegerBlob modulus = new BigIntegerBlob(1,((RsaPublicKeyValue)value).t.cxy);
                    BigIntegerBlob exponent = new BigIntegerBlob(1,((RsaPublicKeyValue)value).G.cxy);

                    key = factory.Eu( new RsaPublicParameters( modulus, exponent ) );
                    
                }
                catch ( System.Exception )
                {
                    string message = "Could not validate key data.";
                    throw new CertStoreException(280, message);
                }
            }
            else if ( value is DsaPublicKeyValue )
            {
                try
                {
                    // p, q and g come from parameters parsed out of the algorithm's dqu bytes,
                    // while y comes from the key value itself. All four are wrapped with
                    // BigIntegerBlob(1, ...), as the RSA values are.
                    DsaCertificateKey parameters = new DsaCertificateKey();
                    parameters.EA( cert.t.t.drm.t.dqu.cY() );

                    BigIntegerBlob y = new BigIntegerBlob(1,((DsaPublicKeyValue)value).cxy);
                    BigIntegerBlob p = new BigIntegerBlob(1,parameters.t.cxy);
                    BigIntegerBlob q = new BigIntegerBlob(1,parameters.H.cxy);
                    BigIntegerBlob g = new BigIntegerBlob(1,parameters.E.cxy);

                    IDsaParameters dsaParameters = new DsaKeyParams( y, p, q, g );
                    AsymmetricAlgorithmFactory factory = AsymmetricAlgorithmFactory.Er("DSA");

                    key = factory.Eu( dsaParameters );
                }
                catch ( System.Exception )
                {
                    string message = "Could not validate key data.";
                    throw new CertStoreException(280, message);
                }    
            }
            else
            {
                throw new CertStoreException(280, "Unrecognized public key format.");
            }

            return key;
        }

        /// <summary>
        ///  Returns a PEM formatted string of the public
        ///  key associated with the certificate.
        /// </summary>
        /// <param name="subject">
        ///  Subject of the certificate, or "*" for any.
        /// </param>
        /// <param name="encoded">
        ///  Encoded certificate data.
        /// </param>
        /// <exception cref="CertStore.CertStoreException">
        ///  Thrown if an error happens while getting the key.
        /// </exception>
        /// <returns>
        ///  PEM formatted string of the public key associated with
        ///  a certificate.
        /// </returns>
        public virtual string ExportPublicKey( string subject, byte[] encoded )
        {
            StoreEntry match = null;
            for ( int index = 0; index < Entries.Nx(); index++ )
            {
                StoreEntry entry = (StoreEntry) Entries.cz(index);

                // The matching rules are the same as in GetPublicKey, including "*" choosing the
                // last entry and case-sensitive subject checks.
                if ( subject.Equals("*") )
                {
                    match = entry;
                }
                else if ( CertificateStore2.GetSubjectName(entry.Certificate).Equals(subject) )
                {
                    match = entry;
                }
                else if ( match == null && CertificateStore2.GetSubjectName(entry.Certificate).IndexOf(subject) > -1 )
                {
                    match = entry;
                }

                if ( ByteConverter.Es(encoded, this.GetEncodedKey(entry.Certificate)) )
                {
                    match = entry;
                }
            }

            byte[] keyBytes = CertConstants.cyv;

            PublicKeyData key = null;
            string keyType = CertConstants.cyx;

            // The precedence is the reverse of GetPublicKey: a matching entry is used before
            // ActiveKey. With neither, keyType stays cyx and keyBytes stays cyv, and that value
            // goes to Wx.
            if ( match != null && match.Certificate != null )
            {
                key = this.BuildPublicKey( match.Certificate );
                keyType = this.GetKeyType( match.Certificate );
            }
            else if ( ActiveKey != null )
            {
                key = ActiveKey.NL();
                if ( ActiveKey.NO() == 1 )
                {
                    keyType = Certificate.dfa;
                }
                else if ( ActiveKey.NO() == 2 )
                {
                    keyType = Certificate.G;
                }
            }

            if ( key != null )
            {
                keyBytes = key.cE();
            }

            // The label follows the key type, RSA PUBLIC KEY or DSA PUBLIC KEY. Any other type,
            // including a certificate for which GetKeyType returns "", reaches Wx unlabelled.
            if ( keyType.Equals(Certificate.dfa) )
            {
                keyBytes = ByteConverter.EW( keyBytes, "RSA PUBLIC KEY" );
            }
            else if ( keyType.Equals(Certificate.G) )
            {
                keyBytes = ByteConverter.EW( keyBytes, "DSA PUBLIC KEY" );
            }

            string pem = ByteConverter.Wx(keyBytes);
            return pem;
        }

        /// <summary>
        ///  Returns a PEM formatted string of the private key
        ///  associated with the certificate private key.
        /// </summary>
        /// <param name="name">
        ///  Not used.
        /// </param>
        /// <param name="password">
        ///  Not used.
        /// </param>
        /// <returns>
        ///  PEM formatted string of the private key, or null.
        /// </returns>
        public virtual string ExportPrivateKey( string name, string password )
        {
            try
            {
                // name and password are ignored. A missing key returns null, and any exception
                // from Nq, cE, EW or Wx is swallowed and also returns null, so a null result does
                // not tell these cases apart.
                if ( ActiveKey == null )
                {
                    return null;
                }

                IPrivateKey key = ActiveKey.Nq();

                byte[] keyBytes = CertConstants.cyv;
                if ( key != null )
                {
                    keyBytes = key.cE();
                }

                // Because ActiveKey is non-null here, GetKeyKind returns ActiveKey.NO(). Kinds
                // other than 1 and 2 leave the bytes unlabelled.
                int kind = this.GetKeyKind();
                switch ( kind )
                {
                    case 1:
                        keyBytes = ByteConverter.EW( keyBytes, "RSA PRIVATE KEY" );
                        break;
                    case 2:
                        keyBytes = ByteConverter.EW( keyBytes, "DSA PRIVATE KEY" );
                        break;
                }

                return ByteConverter.Wx(keyBytes);
            }
            catch ( System.Exception )
            {
            }

            return null;
        }

        /// <summary>
        ///  Returns a boolean if the certificate has a private key.
        /// </summary>
        /// <param name="name">
        ///  Not used.
        /// </param>
        /// <returns>
        ///  If the key has a private key or not.
        /// </returns>
        public virtual bool HasPrivateKey( string name )
        {
            try
            {
                // The result is true only when a key is loaded and its Nq() is non-null, and an
                // exception from Nq() counts as false. name is ignored, so the answer is the same
                // for every certificate.
                if ( ActiveKey == null )
                {
                    return false;
                }

                return ( ActiveKey.Nq() != null );
            }
            catch ( System.Exception )
            {
            }

            return false;
        }


        /// <summary>
        ///  Always returns the empty string.
        /// </summary>
        /// <param name="name">
        ///  Not used.
        /// </param>
        public virtual string GetPassphrase( string name )
        {
            string passphrase = CertConstants.cyx;
            return passphrase;
        }

        /// <summary>
        ///  Returns the type of certificate.
        /// </summary>
        /// <returns>
        ///  Certificate type.
        /// </returns>
        public virtual int GetKeyKind()
        {
            // 0 means nothing is loaded, -1 means certificates only, and any other value is the
            // key's own kind, such as 1 for the kind that CreateSelfSignedCertificate handles with
            // the RSA types.
            if ( ActiveKey == null )
            {
                if ( Entries.Nx() > 0 )
                {
                    return -1;
                }

                return 0;
            }

            return ActiveKey.NO();
        }

        /// <summary>
        ///  Returns an array of certificates that make up the chain of
        ///  the certificate that matches the alias.
        /// </summary>
        /// <param name="alias">
        ///  Alias of the certificate.
        /// </param>
        /// <returns>
        ///  Array of certificates.
        /// </returns>
        public virtual Certificate[] GetCertificateChain( string alias )
        {
            ExtensionList chain = new ExtensionList();

            CertificateWrapper cert = null;
            // The last entry whose alias equals the argument is used. With no match the first
            // entry stands in, and an empty store gives an empty array.
            for ( int index = 0; index < Entries.Nx(); index++ )
            {
                StoreEntry entry = (StoreEntry) Entries.cz(index);

                if ( entry.Alias.Equals(alias) )
                {
                    cert = entry.Certificate;
                }
            }

            if ( cert == null && Entries.Nx() > 0 )
            {
                cert = ((StoreEntry)Entries.cz(0)).Certificate;
            }

            if ( cert != null )
            {
                // The chosen certificate always comes first, followed by each issuer that
                // AddIssuers accepts, nearest issuer first.
                chain.Add( new Certificate(ByteConverter.EW( this.GetEncodedKey(cert), "CERTIFICATE" )) );
                this.AddIssuers( cert, chain );
            }

            Certificate[] result = (Certificate[]) chain.ToArray(typeof(Certificate));
            return result;
        }

        private void AddIssuers( CertificateWrapper cert, ExtensionList chain )
        {
            // Recursion stops at a certificate whose subject equals its issuer. Otherwise the
            // first entry whose subject equals the issuer name and passes HI is appended and
            // followed upward. A CryptographicException from HI moves on to the next candidate,
            // and if no candidate passes, the chain ends.
            string subject = CertificateStore2.GetSubjectName(cert);
            string issuer = this.GetIssuerName( cert );
            if ( subject.Equals(issuer) )
            {
                return;
            }

            for ( int index = 0; index < Entries.Nx(); index++ )
            {
                StoreEntry entry = (StoreEntry) Entries.cz(index);

                string entrySubject = GetSubjectName(entry.Certificate);
                if ( issuer.Equals(entrySubject) )
                {
                    Certificate issuerCert = new Certificate(ByteConverter.EW( this.GetEncodedKey(entry.Certificate), "CERTIFICATE" ));

                    try
                    {
                        if ( CertDataHelper.HI( cert.t, issuerCert ) )
                        {
                            chain.Add( issuerCert );
                            this.AddIssuers( entry.Certificate, chain );
                            break;
                        }
                    }
                    catch ( System.Security.Cryptography.CryptographicException )
                    {
                    }
                }
            }
        }

        /// <summary>
        ///  Passes every certificate in the store to the visitor.
        /// </summary>
        /// <param name="visitor">
        ///  Receives each certificate.
        /// </param>
        public virtual void EnumerateEntries( EntryVisitor visitor )
        {
            // Each entry is reported in load order with its EW-labelled bytes, subject, issuer and
            // serial, and the last argument is always false.
            for ( int index = 0; index < Entries.Nx(); index++ )
            {
                CertificateWrapper cert = ((StoreEntry)Entries.cz(index)).Certificate;
                visitor.k( ByteConverter.EW( this.GetEncodedKey(cert), "CERTIFICATE" ), CertificateStore2.GetSubjectName(cert), this.GetIssuerName( cert ), this.GetSerialNumber( cert ), false );
            }
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual void Store( string name, int type, int flags, Certificate certificate, CertificateInfo info, ExtensionList extensions, string password, int option, string value )
        {
            // Throws before reading any argument, so a call changes neither Entries nor ActiveKey.
            // The 702 code matches Remove.
            throw new CertStoreException( 702, "Functionality not available" );
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual void Encrypt( string name, string value )
        {
            throw new CertStoreException( 702, "Functionality not available" );
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual void Sign( string name, string value, string algorithm, int option )
        {
            // Signing is refused even when GetPrivateKey would return a loaded key.
            throw new CertStoreException( 702, "Functionality not available" );
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual void Verify( byte[] data, string name, string algorithm, int option )
        {
            // Verification is refused even when a certificate or public key is loaded.
            throw new CertStoreException( 702, "Functionality not available" );
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual void Write( string name, int type, int flags, Certificate certificate, CertificateInfo info, ExtensionList extensions, string password, int option, string value )
        {
            throw new CertStoreException( 702, "Functionality not available" );
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual string ComputeDigest( byte[] data, long offset, int length )
        {
            // No digest is computed here; the HA calls in FindMatchingCertificate are the only
            // digest work in this class.
            throw new CertStoreException( 702, "Functionality not available" );
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual IntPtr GetKeyBufferSize()
        {
            throw new CertStoreException( 702, "Functionality not available" );
        }

        /// <summary>
        ///  Not supported by this store.
        /// </summary>
        /// <exception cref="CertStore.CertStoreException">
        ///  Always thrown.
        /// </exception>
        public virtual void SetKeyBufferSize( IntPtr size )
        {
            // No buffer size is kept by this class, and the getter throws the same code.
            throw new CertStoreException( 702, "Functionality not available" );
        }
    }
}
