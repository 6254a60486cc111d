/*
 * Defines ASN.1 structures as classes, each encoding and decoding one SEQUENCE (tag 0x30) made of
 * named child fields. WriteTo encodes the children in declaration order into a fresh Asn1Stream,
 * applies the outer tag and passes the finished encoding to the destination stream. ReadContent
 * reads the same children in the same order, advancing an offset into the byte array, and returns
 * early with the offset reached whenever a child reports it is not complete. Optional children are
 * detected by inspecting the next tag byte once, with a bool field recording that the inspection
 * happened. List types name their element type through CreateChild.
 */
namespace SqlFunctions
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A sequence of version, subject and issuer, then an optional [0] parameters element, an
    /// optional [1] extras element, and finally a required trailer.
    /// </summary>
    internal sealed class ExtensibleSequence : Asn1Encodable
    {
        /// <summary>
        /// Set to 1 on every WriteTo, so any value a caller assigns here is replaced in the
        /// encoding.
        /// </summary>
        internal Asn1Version Version = new Asn1Version();
        internal Asn1Subject Subject = new Asn1Subject();
        internal Asn1Name Issuer = new Asn1Name();
        internal Asn1Parameters OptionalParameters = new Asn1Parameters();
        internal Asn1DefiniteEncodable OptionalExtras = new Asn1DefiniteEncodable();
        internal Asn1Trailer Trailer = new Asn1Trailer();
        /// <summary>
        /// These flags record that the tag byte for an optional element has been examined, so a
        /// later ReadContent call on the same instance does not examine it again.
        /// </summary>
        private bool parametersChecked = false;
        private bool extrasChecked = false;

        public ExtensibleSequence()
        {
            // 0x30 is the universal constructed SEQUENCE tag: tag number 16 plus the constructed
            // bit 0x20. 160 (0xA0) is the context-specific constructed tag [0]: class bits 10
            // (0x80), plus constructed bit 0x20, plus tag number 0.
            base.Tag = 0x30;
            ((Asn1Encodable)this.OptionalParameters).Tag = 160;
            // A fresh instance leaves the extras out of its encoding until a caller turns this
            // flag on.
            this.OptionalExtras.SetEncodingFlag(false);
        }

        public ExtensibleSequence(Asn1Options options)
        {
            // The only difference from the default constructor is that the issuer name is built
            // from options.
            this.Issuer = new Asn1Name(options);
            base.Tag = 0x30;
            ((Asn1Encodable)this.OptionalParameters).Tag = 160;
            this.OptionalExtras.SetEncodingFlag(false);
        }

        public override void WriteTo(Asn1Stream stream)
        {
            // The children are encoded into a separate stream so the whole content exists before
            // the outer tag is applied and the result is written to the destination.
            Asn1Stream content = new Asn1Stream();
            this.Version.IntValue = 1;
            this.Version.WriteTo(content);
            this.Subject.WriteTo(content);
            this.Issuer.WriteTo(content);
            // Optional elements are emitted only when their encoding flag is set. Their tags are
            // set again just before writing: [0] for the parameters here and [1] (0xA1) for the
            // extras.
            if (((Asn1Encodable)this.OptionalParameters).IsEncodingSet())
            {
                this.OptionalParameters.SetTag(160);
                this.OptionalParameters.WriteTo(content);
            }
            if (this.OptionalExtras.IsEncodingSet())
            {
                this.OptionalExtras.SetTag(0xa1);
                this.OptionalExtras.WriteTo(content);
            }
            this.Trailer.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            // Each required child that is not complete stops the read and hands back the offset
            // reached so far.
            offset = this.Version.ReadElement(data, offset);
            if (!this.Version.IsComplete)
            {
                return offset;
            }
            offset = this.Subject.ReadElement(data, offset);
            if (!this.Subject.IsComplete)
            {
                return offset;
            }
            offset = this.Issuer.ReadElement(data, offset);
            if (!this.Issuer.IsComplete)
            {
                return offset;
            }
            if (!this.parametersChecked)
            {
                // If data ends before the optional element, the method returns without setting
                // parametersChecked, so presence is decided only once there is a byte to look at.
                if (offset >= data.Length)
                {
                    return offset;
                }
                this.CheckParameters(data, offset);
            }
            if (((Asn1Encodable)this.OptionalParameters).IsEncodingSet())
            {
                // When the element is absent, the offset stays where the issuer ended and the next
                // element is examined at that same position.
                offset = this.OptionalParameters.ReadElement(data, offset);
            }
            if (!this.extrasChecked)
            {
                // The same deferral applies to the extras: no decision is made while offset is at
                // or past the end of data.
                if (offset >= data.Length)
                {
                    return offset;
                }
                this.CheckExtras(data, offset);
            }
            if (this.OptionalExtras.IsEncodingSet())
            {
                offset = this.OptionalExtras.ReadElement(data, offset);
            }
            // The trailer is required and comes after both optional elements.
            offset = this.Trailer.ReadElement(data, offset);
            if (!this.Trailer.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }

        /// <summary>
        /// Marks OptionalParameters present only if the next byte is exactly 160 (0xA0). Any other
        /// byte, including a different context tag, marks it absent.
        /// </summary>
        private void CheckParameters(byte[] data, int offset)
        {
            if (this.ReadByte(data, offset) == 160)
            {
                this.OptionalParameters.SetEncodingFlag(true);
            }
            else
            {
                this.OptionalParameters.SetEncodingFlag(false);
            }
            this.parametersChecked = true;
        }

        /// <summary>
        /// Applies the same test with 0xA1, tag [1]. Any other byte marks the extras absent, and
        /// reading moves straight on to the trailer.
        /// </summary>
        private void CheckExtras(byte[] data, int offset)
        {
            if (this.ReadByte(data, offset) == 0xa1)
            {
                this.OptionalExtras.SetEncodingFlag(true);
            }
            else
            {
                this.OptionalExtras.SetEncodingFlag(false);
            }
            this.extrasChecked = true;
        }
    }

    /// <summary>
    /// An octet string with no extra behaviour, used as a distinct type for SimpleSequence's second
    /// field.
    /// </summary>
    internal sealed class EmptyExtension : Asn1OctetString
    {
        public EmptyExtension() { }
    }

    /// <summary>
    /// Two required children, the preamble and then an octet string, with no optional parts.
    /// </summary>
    internal sealed class SimpleSequence : Asn1Encodable
    {
        internal Asn1Prefix Preamble = new Asn1Prefix();
        internal EmptyExtension Extension = new EmptyExtension();

        public SimpleSequence()
        {
            base.Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Preamble.WriteTo(content);
            this.Extension.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            // An incomplete preamble stops the read before the octet string is reached.
            offset = this.Preamble.ReadElement(data, offset);
            if (!this.Preamble.IsComplete)
            {
                return offset;
            }
            offset = this.Extension.ReadElement(data, offset);
            if (!this.Extension.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }

    internal sealed class NullPlaceholder : Asn1Null
    {
        public NullPlaceholder() { }
    }

    /// <summary>
    /// A version, an ASN.1 NULL and an issuer name, all required and kept in this order on both
    /// read and write.
    /// </summary>
    internal sealed class IssuerSequence : Asn1Encodable
    {
        internal Asn1Version Version = new Asn1Version();
        internal NullPlaceholder Placeholder = new NullPlaceholder();
        internal Asn1Name Issuer = new Asn1Name();

        public IssuerSequence()
        {
            base.Tag = 0x30;
        }

        public IssuerSequence(Asn1Options options)
        {
            base.Tag = 0x30;
            // Options affect only how the issuer name is built. The version and NULL fields are
            // the same as with the default constructor.
            this.Issuer = new Asn1Name(options);
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Version.WriteTo(content);
            this.Placeholder.WriteTo(content);
            this.Issuer.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.Version.ReadElement(data, offset);
            if (!this.Version.IsComplete)
            {
                return offset;
            }
            offset = this.Placeholder.ReadElement(data, offset);
            if (!this.Placeholder.IsComplete)
            {
                return offset;
            }
            offset = this.Issuer.ReadElement(data, offset);
            if (!this.Issuer.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }

    /// <summary>
    /// A version followed by a BOOLEAN. Both are required.
    /// </summary>
    internal sealed class VersionedSequence : Asn1Encodable
    {
        internal Asn1Version Version = new Asn1Version();
        internal Asn1Boolean Flag = new Asn1Boolean();

        public VersionedSequence()
        {
            base.Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Version.WriteTo(content);
            this.Flag.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.Version.ReadElement(data, offset);
            if (!this.Version.IsComplete)
            {
                return offset;
            }
            offset = this.Flag.ReadElement(data, offset);
            if (!this.Flag.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }

    internal sealed class NullMarker : Asn1Null
    {
        public NullMarker() { }
    }

    /// <summary>
    /// An object identifier, then an optional element with tag 1, the universal BOOLEAN tag, then
    /// an octet string. The optional element is written only when its flag is set; when it is
    /// absent on read, the octet string is expected directly after the identifier.
    /// </summary>
    internal sealed class DefaultedSequence : Asn1Encodable
    {
        internal Asn1ObjectIdentifier Preamble = new Asn1ObjectIdentifier();
        internal Asn1Encodable DefaultVersion = new Asn1Encodable();
        internal Asn1OctetString Marker = new Asn1OctetString();
        private bool versionChecked = false;

        public DefaultedSequence()
        {
            base.Tag = 0x30;
            // Tag 1 is set on the generic Asn1Encodable so that the tag written out matches the
            // byte CheckDefaultVersion compares against.
            this.DefaultVersion.SetTag(1);
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Preamble.WriteTo(content);
            if (this.DefaultVersion.IsEncodingSet())
            {
                this.DefaultVersion.WriteTo(content);
            }
            this.Marker.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.Preamble.ReadElement(data, offset);
            if (!this.Preamble.IsComplete)
            {
                return offset;
            }
            if (!this.versionChecked)
            {
                // At the end of data, the check is put off and versionChecked stays false.
                if (offset >= data.Length)
                {
                    return offset;
                }
                this.CheckDefaultVersion(data, offset);
            }
            if (this.DefaultVersion.IsEncodingSet())
            {
                offset = this.DefaultVersion.ReadElement(data, offset);
            }
            // Marker is read whether or not the optional element was present.
            offset = this.Marker.ReadElement(data, offset);
            if (!this.Marker.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }

        /// <summary>
        /// A byte of 1 means the optional element is present. For example, 0x04, the universal
        /// OCTET STRING tag, means it is absent and Marker comes next.
        /// </summary>
        private void CheckDefaultVersion(byte[] data, int offset)
        {
            if (this.ReadByte(data, offset) == 1)
            {
                this.DefaultVersion.SetEncodingFlag(true);
            }
            else
            {
                this.DefaultVersion.SetEncodingFlag(false);
            }
            this.versionChecked = true;
        }
    }

    /// <summary>
    /// A SEQUENCE OF DefaultedSequence. CreateChild names the element type, and WriteTo rejects any
    /// child of another type.
    /// </summary>
    internal sealed class ExtensionList : Asn1ConstructedEncodable
    {
        public ExtensionList()
        {
            ((Asn1Encodable)this).Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            for (int i = 0; i < this.Children.su(); i++)
            {
                // Every child is type-checked as it is reached. A wrong child throws Asn1Exception
                // after earlier children have gone only into the local content stream, so nothing
                // reaches the destination stream.
                if (!(this.Children.dd(i) is DefaultedSequence))
                {
                    throw new Asn1Exception(0xde, "Type validation error in Extensions.");
                }
                ((DefaultedSequence)this.Children.dd(i)).WriteTo(content);
            }
            content.SetWriteTag(((Asn1Encodable)this).Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override Asn1Encodable CreateChild()
        {
            Asn1Encodable child = new DefaultedSequence();
            return child;
        }
    }

    internal sealed class EmptyMarker : Asn1OctetString
    {
        public EmptyMarker() { }
    }

    internal sealed class NullTerminator : Asn1Null
    {
        public NullTerminator() { }
    }

    /// <summary>
    /// A version and eight integers in a fixed order, followed by an optional OtherPrimeInfoList
    /// that is recognised by its leading 0x30 byte.
    /// </summary>
    internal sealed class RsaPrivateKey : Asn1Encodable
    {
        internal Asn1Version Version = new Asn1Version();
        internal Asn1RawInteger Modulus = new Asn1RawInteger();
        internal Asn1RawInteger PublicExponent = new Asn1RawInteger();
        internal Asn1RawInteger PrivateExponent = new Asn1RawInteger();
        internal Asn1RawInteger Prime1 = new Asn1RawInteger();
        internal Asn1RawInteger Prime2 = new Asn1RawInteger();
        internal Asn1RawInteger Exponent1 = new Asn1RawInteger();
        internal Asn1RawInteger Exponent2 = new Asn1RawInteger();
        internal Asn1RawInteger Coefficient = new Asn1RawInteger();
        internal OtherPrimeInfoList OtherPrimeInfos = new OtherPrimeInfoList();
        /// <summary>
        /// Records that the byte after Coefficient has been examined, so the decision is not
        /// repeated on this instance.
        /// </summary>
        private bool otherPrimeInfosChecked = false;

        public RsaPrivateKey()
        {
            base.Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Version.WriteTo(content);
            this.Modulus.WriteTo(content);
            this.PublicExponent.WriteTo(content);
            this.PrivateExponent.WriteTo(content);
            this.Prime1.WriteTo(content);
            this.Prime2.WriteTo(content);
            this.Exponent1.WriteTo(content);
            this.Exponent2.WriteTo(content);
            this.Coefficient.WriteTo(content);
            // The optional list is written with tag 0x30 here, the byte CheckOtherPrimeInfos
            // marks it present on when reading.
            if (((Asn1Encodable)this.OtherPrimeInfos).IsEncodingSet())
            {
                this.OtherPrimeInfos.SetTag(0x30);
                this.OtherPrimeInfos.WriteTo(content);
            }
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        /// <summary>
        /// The eight integers after Version must each be complete before the next one is read, in
        /// exactly the order WriteTo emits them.
        /// </summary>
        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.Version.ReadElement(data, offset);
            if (!this.Version.IsComplete)
            {
                return offset;
            }
            offset = this.Modulus.ReadElement(data, offset);
            if (!this.Modulus.IsComplete)
            {
                return offset;
            }
            offset = this.PublicExponent.ReadElement(data, offset);
            if (!this.PublicExponent.IsComplete)
            {
                return offset;
            }
            offset = this.PrivateExponent.ReadElement(data, offset);
            if (!this.PrivateExponent.IsComplete)
            {
                return offset;
            }
            offset = this.Prime1.ReadElement(data, offset);
            if (!this.Prime1.IsComplete)
            {
                return offset;
            }
            offset = this.Prime2.ReadElement(data, offset);
            if (!this.Prime2.IsComplete)
            {
                return offset;
            }
            offset = this.Exponent1.ReadElement(data, offset);
            if (!this.Exponent1.IsComplete)
            {
                return offset;
            }
            offset = this.Exponent2.ReadElement(data, offset);
            if (!this.Exponent2.IsComplete)
            {
                return offset;
            }
            offset = this.Coefficient.ReadElement(data, offset);
            if (!this.Coefficient.IsComplete)
            {
                return offset;
            }
            if (!this.otherPrimeInfosChecked)
            {
                // Unlike ExtensibleSequence, running out of data after Coefficient does not pause
                // the read: the optional list is taken as absent and the sequence is finished at
                // once.
                if (offset >= data.Length)
                {
                    return this.ReadEndOfContents(data, offset);
                }
                this.CheckOtherPrimeInfos(data, offset);
            }
            if (((Asn1Encodable)this.OtherPrimeInfos).IsEncodingSet())
            {
                // The list is read only when the flag is set. Otherwise the offset after
                // Coefficient goes straight to ReadEndOfContents.
                offset = this.OtherPrimeInfos.ReadElement(data, offset);
            }
            return this.ReadEndOfContents(data, offset);
        }

        /// <summary>
        /// Only a 0x30 byte changes the flag. Any other byte leaves the flag as it was, so a flag
        /// already set true before reading stays true.
        /// </summary>
        private void CheckOtherPrimeInfos(byte[] data, int offset)
        {
            if (this.ReadByte(data, offset) == 0x30)
            {
                this.OtherPrimeInfos.SetEncodingFlag(true);
            }
            this.otherPrimeInfosChecked = true;
        }
    }

    /// <summary>
    /// A SEQUENCE OF PrimeInfo, written with the same check-then-write loop as ExtensionList, and
    /// CreateChild supplies PrimeInfo as its element type.
    /// </summary>
    internal sealed class OtherPrimeInfoList : Asn1ConstructedEncodable
    {
        public OtherPrimeInfoList()
        {
            ((Asn1Encodable)this).Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            for (int i = 0; i < this.Children.su(); i++)
            {
                if (!(this.Children.dd(i) is PrimeInfo))
                {
                    throw new Asn1Exception(0xde, "Type validation error in OtherPrimeInfos.");
                }
                ((PrimeInfo)this.Children.dd(i)).WriteTo(content);
            }
            content.SetWriteTag(((Asn1Encodable)this).Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override Asn1Encodable CreateChild()
        {
            Asn1Encodable child = new PrimeInfo();
            return child;
        }
    }

    /// <summary>
    /// Three required integers: prime, exponent and coefficient. They use Asn1Integer rather than
    /// the Asn1RawInteger fields of RsaPrivateKey.
    /// </summary>
    internal sealed class PrimeInfo : Asn1Encodable
    {
        internal Asn1Integer Prime = new Asn1Integer();
        internal Asn1Integer Exponent = new Asn1Integer();
        internal Asn1Integer Coefficient = new Asn1Integer();

        public PrimeInfo()
        {
            base.Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Prime.WriteTo(content);
            this.Exponent.WriteTo(content);
            this.Coefficient.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.Prime.ReadElement(data, offset);
            if (!this.Prime.IsComplete)
            {
                return offset;
            }
            offset = this.Exponent.ReadElement(data, offset);
            if (!this.Exponent.IsComplete)
            {
                return offset;
            }
            offset = this.Coefficient.ReadElement(data, offset);
            if (!this.Coefficient.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }

    internal sealed class EmptyInteger : Asn1RawInteger
    {
        public EmptyInteger() { }
    }

    /// <summary>
    /// Two required raw integers, read and written in field order.
    /// </summary>
    internal sealed class IntegerPair : Asn1Encodable
    {
        internal Asn1RawInteger First = new Asn1RawInteger();
        internal Asn1RawInteger Second = new Asn1RawInteger();

        public IntegerPair()
        {
            base.Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.First.WriteTo(content);
            this.Second.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.First.ReadElement(data, offset);
            if (!this.First.IsComplete)
            {
                return offset;
            }
            offset = this.Second.ReadElement(data, offset);
            if (!this.Second.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }

    /// <summary>
    /// Three required raw integers, read and written in field order. An incomplete earlier integer
    /// stops the read before the later ones.
    /// </summary>
    internal sealed class IntegerTriple : Asn1Encodable
    {
        internal Asn1RawInteger First = new Asn1RawInteger();
        internal Asn1RawInteger Second = new Asn1RawInteger();
        internal Asn1RawInteger Third = new Asn1RawInteger();

        public IntegerTriple()
        {
            base.Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.First.WriteTo(content);
            this.Second.WriteTo(content);
            this.Third.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.First.ReadElement(data, offset);
            if (!this.First.IsComplete)
            {
                return offset;
            }
            offset = this.Second.ReadElement(data, offset);
            if (!this.Second.IsComplete)
            {
                return offset;
            }
            offset = this.Third.ReadElement(data, offset);
            if (!this.Third.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }

    /// <summary>
    /// A header sequence, then a NULL, then a bit string, all required and in that order.
    /// </summary>
    internal sealed class DataEnvelope : Asn1Encodable
    {
        internal EnvelopeHeader Header = new EnvelopeHeader();
        internal Asn1Null Tag2 = new Asn1Null();
        internal Asn1BitString Data = new Asn1BitString();

        public DataEnvelope()
        {
            base.Tag = 0x30;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Header.WriteTo(content);
            this.Tag2.WriteTo(content);
            this.Data.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.Header.ReadElement(data, offset);
            if (!this.Header.IsComplete)
            {
                return offset;
            }
            offset = this.Tag2.ReadElement(data, offset);
            if (!this.Tag2.IsComplete)
            {
                return offset;
            }
            offset = this.Data.ReadElement(data, offset);
            if (!this.Data.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }

    /// <summary>
    /// A version, an object identifier, a second bit-string type and an enumerated value carrying
    /// the context tag [0]. All four are required.
    /// </summary>
    internal sealed class EnvelopeHeader : Asn1Encodable
    {
        internal Asn1Version Version = new Asn1Version();
        internal Asn1ObjectId Algorithm = new Asn1ObjectId();
        internal Asn1BitString2 Bits = new Asn1BitString2();
        internal Asn1Enumerated Kind = new Asn1Enumerated();

        public EnvelopeHeader()
        {
            base.Tag = 0x30;
            ((Asn1Encodable)this.Kind).Tag = 160;
        }

        public override void WriteTo(Asn1Stream stream)
        {
            Asn1Stream content = new Asn1Stream();
            this.Version.WriteTo(content);
            this.Algorithm.WriteTo(content);
            this.Bits.WriteTo(content);
            this.Kind.WriteTo(content);
            content.SetWriteTag(base.Tag);
            stream.WriteEncoded(content.FinishEncoding());
        }

        protected internal override int ReadContent(byte[] data, int offset)
        {
            offset = this.Version.ReadElement(data, offset);
            if (!this.Version.IsComplete)
            {
                return offset;
            }
            offset = this.Algorithm.ReadElement(data, offset);
            if (!this.Algorithm.IsComplete)
            {
                return offset;
            }
            offset = this.Bits.ReadElement(data, offset);
            if (!this.Bits.IsComplete)
            {
                return offset;
            }
            // Kind has no optional branch: if it is incomplete, the header stays unfinished and
            // the offset reached is returned.
            offset = this.Kind.ReadElement(data, offset);
            if (!this.Kind.IsComplete)
            {
                return offset;
            }
            return this.ReadEndOfContents(data, offset);
        }
    }
}
