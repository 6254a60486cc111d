/*
 * Saves and restores control settings as XML; each instance either writes or reads, as its XMLMode
 * says. Writing: Clear opens an indented XmlTextWriter with a Root element, AddValue and indexer
 * setters put attributes into the open element, or child elements for IBaseObject parts, fonts,
 * points, rectangles and images, and Close ends the document. Reading: Parse loads an XmlDocument,
 * GetValue and indexer getters read attributes of xelement, and composite readers move xelement to
 * a named descendant and back. Missing or unparsable values fall back to a caller's default, and
 * defaulted writers omit values equal to it.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Drawing2D;


namespace IXVIRA.Instruments.Common {
    public class XMLPersist {
        /// <summary>
        /// Fixed at construction; Parse uses it to decide whether its argument is a path or XML
        /// text, and Close uses it to decide whether there is a writer to finish.
        /// </summary>
        private XMLMode _Mode;
        /// <summary>
        /// The StringWriter or StreamWriter under xmlwriter; DataString reads its text.
        /// </summary>
        TextWriter textwriter;

        /// <summary>
        /// Internal so other types in the assembly can write through the same writer; every write
        /// lands in whatever element is open at that moment.
        /// </summary>
        internal XmlTextWriter xmlwriter;
        /// <summary>
        /// Parsed document kept for the life of the instance; after Parse, reads go through
        /// xelement only.
        /// </summary>
        internal XmlDocument xd;
        /// <summary>
        /// Element that reads look in. It starts at the document's root element; composite reads
        /// point it at a named descendant for their nested calls and restore it afterwards, so it
        /// is back where it was on return.
        /// </summary>
        internal XmlElement xelement;

        /// <summary>
        /// Value is a file path for FileRead and FileWrite, XML text for StringRead, and unused for
        /// StringWrite. A write instance leaves xd and xelement unset, and a read instance leaves
        /// xmlwriter unset, so each instance serves one direction only.
        /// </summary>
        public XMLPersist( XMLMode mode, string Value ) {
            _Mode = mode;
            switch( _Mode ) {
                case XMLMode.FileRead:
                    Parse(Value);
                    break;
                case XMLMode.FileWrite:
                    Clear(Value);
                    break;
                case XMLMode.StringRead:
                    Parse(Value);
                    break;
                case XMLMode.StringWrite:
                    Clear();
                    break;
            }
        }

        #region Writing API
        /// <summary>
        /// Starts a fresh in-memory document: writes the XML declaration and opens Root, which
        /// stays open so later AddValue calls land inside it until Close. The declaration names
        /// UTF-16 because that is the encoding a StringWriter reports.
        /// </summary>
        public void Clear() {
            DataString = "";

            textwriter = new StringWriter();
            xmlwriter = new XmlTextWriter(textwriter);
            xmlwriter.Formatting = Formatting.Indented;

            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement("Root");
        }

        /// <summary>
        /// Same as Clear() but writes through a StreamWriter on FileName, which creates or
        /// overwrites the file; the file stays open until Close.
        /// </summary>
        public void Clear(string FileName) {
            DataString = "";

            textwriter = new StreamWriter(FileName);
            xmlwriter = new XmlTextWriter(textwriter);
            xmlwriter.Formatting = Formatting.Indented;

            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement("Root");
        }

        /// <summary>
        /// Returns XML text only when textwriter is the StringWriter made by Clear(), that is in
        /// StringWrite mode; read it after Close so the closing tags have been flushed. In read
        /// modes textwriter is null and the getter throws NullReferenceException.
        /// </summary>
        public string DataString {
            get { return textwriter.ToString(); }
            set {
            }
        }
        #endregion

        #region Reading API
        public void Parse(string DataString) {
            xd = new XmlDocument();
            // With no resolver, references in the document to external resources such as a DTD are
            // not fetched while loading.
            xd.XmlResolver = null;

            // Load takes a path or URI, and LoadXml takes the markup itself; malformed XML or a
            // missing file throws from here, and so from the constructor.
            if( _Mode == XMLMode.FileRead ) {
                xd.Load(DataString);
            }
            else {
                xd.LoadXml(DataString);
            }
            // Reads begin at the outermost element, which is Root for documents written by this
            // class.
            xelement = xd.DocumentElement;
        }
        #endregion

        #region Shared API
        /// <summary>
        /// WriteEndDocument closes every element still open, Root included, before flushing.
        /// Closing the XmlTextWriter also closes the underlying writer, which releases the file in
        /// FileWrite mode. A StringWriter keeps its text after closing, so DataString still works.
        /// In read modes nothing happens.
        /// </summary>
        public void Close() {
            switch( _Mode ) {
                case XMLMode.StringWrite:
                case XMLMode.FileWrite:
                    xmlwriter.WriteEndDocument();
                    xmlwriter.Flush();
                    xmlwriter.Close();
                    break;
            }
        }
        #endregion

        #region Interface
        /// <summary>
        /// Writes Value under Name in the open element, choosing the form by runtime type:
        /// composites become child elements, and anything else becomes an attribute holding its
        /// ToString text. Null writes nothing. Attributes must come before any child element of the
        /// same element, since XmlTextWriter throws InvalidOperationException for an attribute
        /// written after content.
        /// </summary>
        public void AddValue( string Name, object Value ) {
            if( Value == null ) {
                return;
            }

            // The object writes its own attributes and children through this instance between the
            // start and end tags; GetValue(string, object) reads it back by pointing xelement at
            // that element.
            if( Value is IBaseObject ) {
                xmlwriter.WriteStartElement(Name);
                IBaseObject basevalue = (IBaseObject) Value;
                basevalue.WriteXML( this );
                xmlwriter.WriteEndElement();
                return;
            }

            // Stored as the signed ARGB integer, so opaque red (255,0,0) is written as -65536 and
            // read back with Color.FromArgb.
            if( Value is Color ) {
                xmlwriter.WriteAttributeString(Name, ((System.Drawing.Color)Value).ToArgb().ToString());
                return;
            }

            if( Value is Image ) {
                Image       img = (Image)Value;
                xmlwriter.WriteStartElement(Name);
                MemoryStream stream = new MemoryStream();
                // The format is picked from the pixel format: 32bpp RGB as JPEG, 8bpp indexed as
                // GIF, 32bpp ARGB as TIFF, and anything else as BMP.
                switch( img.PixelFormat ) {
                    case PixelFormat.Format32bppRgb:
                        img.Save(stream,ImageFormat.Jpeg);
                        break;
                    case PixelFormat.Format8bppIndexed:
                        img.Save(stream,ImageFormat.Gif);
                        break;
                    case PixelFormat.Format32bppArgb:
                        img.Save(stream,ImageFormat.Tiff);
                        break;
                    default:
                        img.Save(stream,ImageFormat.Bmp);
                        break;
                }
                long        length = stream.Length;
                // Size is an attribute of the Name element, so it has to be written before the
                // Base64 child element; the reader needs it to size its buffer.
                AddValue("Size", length);
                xmlwriter.WriteStartElement("Base64");
                // GetBuffer can be longer than the data written, so only stream.Length bytes are
                // encoded.
                xmlwriter.WriteBase64( stream.GetBuffer(), 0, (int)stream.Length );
                xmlwriter.WriteEndElement();
                xmlwriter.WriteEndElement();
                return;
            }

            if( Value is System.Drawing.Font ) {
                xmlwriter.WriteStartElement(Name);
                Font    f = (Font) Value;
                // Each field equal to its fallback is omitted, so a regular 12pt Arial becomes
                // just Size="12". The Font reader uses the same fallbacks, Arial, 0.1 and false,
                // for missing attributes.
                AddValue("Name", f.Name, "Arial");
                AddValue("Size", f.Size, 0.1f);
                AddValue("Bold", f.Bold, false);
                AddValue("Italic", f.Italic, false);
                AddValue("Strikeout", f.Strikeout, false);
                AddValue("Underline", f.Underline, false);
                xmlwriter.WriteEndElement();
                return;
            }

            if( Value is System.Drawing.PointF ) {
                xmlwriter.WriteStartElement(Name);
                PointF  p = (PointF) Value;
                // Number text comes from ToString in the current culture, and the readers also
                // parse in the current culture, so files round-trip under matching culture
                // settings.
                AddValue("X",p.X);
                AddValue("Y",p.Y);
                xmlwriter.WriteEndElement();
                return;
            }

            if( Value is System.Drawing.RectangleF ) {
                xmlwriter.WriteStartElement(Name);
                RectangleF  r = (RectangleF) Value;
                AddValue("X",r.X);
                AddValue("Y",r.Y);
                AddValue("Width",r.Width);
                AddValue("Height",r.Height);
                xmlwriter.WriteEndElement();
                return;
            }

            xmlwriter.WriteAttributeString(Name, Value.ToString());
        }

        /// <summary>
        /// Like AddValue(string, object), but writes nothing when Value equals Default. Equals
        /// compares boxed values including their type, so an int 5 against a long 5 counts as
        /// different and gets written; pass a Default of the same type as Value.
        /// </summary>
        public void AddValue( string Name, object Value, object Default ) {
            if( Value == null || Value.Equals(Default) ) {
                return;
            }

            if( Value is IBaseObject ) {
                xmlwriter.WriteStartElement(Name);
                IBaseObject basevalue = (IBaseObject) Value;
                basevalue.WriteXML( this );
                xmlwriter.WriteEndElement();
                return;
            }

            // Default must be a Color here, or the cast throws. Equals on Color also compares how
            // the color was made, so Color.Red and FromArgb(255,255,0,0) differ by Equals;
            // comparing ARGB integers skips writing in that case.
            if( Value is Color ) {
                if( ((Color)Default).ToArgb() != ((Color)Value).ToArgb() ) {
                    xmlwriter.WriteAttributeString(Name, ((System.Drawing.Color)Value).ToArgb().ToString());
                }
                return;
            }

            if( Value is System.Drawing.Font ) {
                xmlwriter.WriteStartElement(Name);
                Font    fv = (Font) Value;
                Font    fd = (Font) Default;

                AddValue("Name", fv.Name,       "Arial");
                AddValue("Size", fv.Size,       0.1f);
                AddValue("Bold", fv.Bold,       false);
                AddValue("Italic", fv.Italic,   false);
                AddValue("Strikeout", fv.Strikeout, false);
                AddValue("Underline", fv.Underline, false);
                xmlwriter.WriteEndElement();
                return;
            }

            // Reached only when the points differ as a whole, so the element is always started,
            // but each coordinate equal to Default's is left out and the reader must pass the same
            // Default to fill it back. Example: (3,0) against a default of (0,0) writes only
            // X="3".
            if( Value is System.Drawing.PointF ) {
                xmlwriter.WriteStartElement(Name);
                PointF  pv = (PointF) Value;
                PointF  pd = (PointF) Default;

                AddValue("X",pv.X,      pd.X);
                AddValue("Y",pv.Y,      pd.Y);
                xmlwriter.WriteEndElement();
                return;
            }

            // Same per-field omission as for PointF, applied to X, Y, Width and Height.
            if( Value is System.Drawing.RectangleF ) {
                xmlwriter.WriteStartElement(Name);
                RectangleF  rv = (RectangleF) Value;
                RectangleF  rd = (RectangleF) Default;

                AddValue("X", rv.X,         rd.X);
                AddValue("Y",rv.Y,          rd.Y);
                AddValue("Width",rv.Width,  rd.Width);
                AddValue("Height",rv.Height, rd.Height);
                xmlwriter.WriteEndElement();
                return;
            }

            // Images are written in full through the first overload whenever they differ from
            // Default by Equals.
            if( Value is Image ) {
                AddValue( Name, Value );
                return;
            }

            // Fallback attribute path. A write failure, such as an invalid attribute name, shows a
            // message box with the type, name and value before the exception propagates.
            try {
                xmlwriter.WriteAttributeString(Name, Value.ToString());
            }
            catch( System.Exception i ) {
                System.Windows.Forms.MessageBox.Show("Boom " + Value.GetType().ToString() + " " + Name + " : " + Value.ToString());
                throw i;
            }
        }

        /// <summary>
        /// Reads an attribute of xelement. If it is present and parses as a bool (True or False in
        /// any case), Value is set to it; otherwise Value is left unchanged.
        /// </summary>
        public bool GetValue( string Name, ref bool Value, bool Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                if( Str != null ) {
                    Value = bool.Parse(Str);
                }
            }
            catch {
            }
            return Default;
        }

        /// <summary>
        /// Pattern shared by the typed readers below: a missing attribute makes Attributes[Name]
        /// null, so reading .Value throws and the catch returns Default. Text that fails to parse
        /// or overflows, such as 70000 for a short, does the same. In both cases Value keeps its
        /// old content; on success Value is set and returned.
        /// </summary>
        public short GetValue( string Name, ref short Value, short Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                if( Str != null ) {
                    Value = short.Parse(Str);
                    return Value;
                }
            }
            catch {
                return Default;
            }
            return Default;
        }

        public int GetValue( string Name, ref int Value, int Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                if( Str != null ) {
                    Value = int.Parse(Str);
                    return Value;
                }
            }
            catch {
                return Default;
            }
            return Default;
        }

        public long GetValue( string Name, ref long Value, long Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                if( Str != null ) {
                    Value = long.Parse(Str);
                    return Value;
                }
            }
            catch {
                return Default;
            }
            return Default;
        }

        /// <summary>
        /// Parses in the current culture, matching the ToString used when writing.
        /// </summary>
        public float GetValue( string Name, ref float Value, float Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                if( Str != null ) {
                    Value = float.Parse(Str);
                    return Value;
                }
            }
            catch {
                return Default;
            }
            return Default;
        }

        public double GetValue( string Name, ref double Value, double Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                if( Str != null ) {
                    Value = double.Parse(Str);
                    return Value;
                }
            }
            catch {
                return Default;
            }
            return Default;
        }

        /// <summary>
        /// Any attribute that is present, empty text included, is taken as is; a missing one
        /// returns Default and leaves Value unchanged.
        /// </summary>
        public string GetValue( string Name, ref string Value, string Default ) {
            try {
                Value = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                return Value;
            }
            catch {
                return Default;
            }
        }

        /// <summary>
        /// Parses the signed ARGB integer that AddValue writes; -65536 gives alpha 255, red 255,
        /// green 0 and blue 0.
        /// </summary>
        public Color GetValue( string Name, ref Color Value, Color Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                if( Str != null ) {
                    Value = Color.FromArgb(int.Parse(Str));
                    return Value;
                }
            }
            catch {
                return Default;
            }
            return Default;
        }

        /// <summary>
        /// Reads the element that AddValue writes for a Font. Its six attributes fall back to
        /// Arial, 0.1 and false when absent, and each flag that is set ORs its FontStyle bit in, so
        /// Bold and Italic both true give Bold | Italic.
        /// </summary>
        public Font GetValue( string Name, ref Font Value, Font Default ) {
            try {
                XmlElement xlast = xelement;
                try {
                    // GetElementsByTagName searches all descendants in document order, not only
                    // direct children, so the first element with this name anywhere below wins;
                    // names should be unique under the current element.
                    xelement = (XmlElement)xelement.GetElementsByTagName(Name)[0];
                    string  fn = "Arial";
                    
                    GetValue("Name", ref fn, "Arial");
                    float   fs = 0.1f;
                    GetValue("Size", ref fs, 0.1f);
                    
                    System.Drawing.FontStyle    fstyle = 0;
                    bool    fbold = false;
                    GetValue("Bold", ref fbold, false);
                    if( fbold ) {
                        fstyle |= System.Drawing.FontStyle.Bold;
                    }
                    
                    bool   fitalic = false;
                    GetValue("Italic", ref fitalic, false);
                    if( fitalic ) {
                        fstyle |= System.Drawing.FontStyle.Italic;
                    }
                    
                    bool   fstrikeout = false;
                    GetValue("Strikeout", ref fstrikeout, false);
                    if( fstrikeout ) {
                        fstyle |= System.Drawing.FontStyle.Strikeout;
                    }
                    
                    bool   funderline = false;
                    GetValue("Underline", ref funderline, false);
                    if( funderline ) {
                        fstyle |= System.Drawing.FontStyle.Underline;
                    }
                    
                    Value = new Font( fn, fs, fstyle );
                }
                catch {
                }
                // Restored after the inner catch, so a failed read never leaves later reads
                // pointed at the nested element.
                xelement = xlast;
            }
            catch {
                return Default;
            }
            return Default;
        }

        public PointF GetValue( string Name, ref PointF Value, PointF Default ) {
            // Starting from Default means a missing element or attribute leaves that coordinate at
            // its default.
            Value.X = Default.X;
            Value.Y = Default.Y;
            try {
                XmlElement xlast = xelement;
                try {
                    xelement = (XmlElement)xelement.GetElementsByTagName(Name)[0];

                    float   ifx = Default.X;
                    GetValue("X", ref ifx, Default.X);
                    Value.X = ifx;
                    
                    float   ify = Default.Y;
                    GetValue("Y", ref ify, Default.Y);
                    Value.Y = ify;
                }
                catch {
                }
                xelement = xlast;
            }
            catch {
            }
            return Value;
        }

        /// <summary>
        /// Works like the PointF reader, for all four fields.
        /// </summary>
        public RectangleF GetValue( string Name, ref RectangleF Value, RectangleF Default ) {
            Value.X = Default.X;
            Value.Y = Default.Y;
            Value.Width = Default.Width;
            Value.Height= Default.Height;

            try {
                XmlElement xlast = xelement;
                try {
                    xelement = (XmlElement)xelement.GetElementsByTagName(Name)[0];

                    float   ifx = Default.X;
                    GetValue("X", ref ifx, Default.X);
                    Value.X = ifx;
                    
                    float   ify = Default.Y;
                    GetValue("Y", ref ify, Default.Y);
                    Value.Y = ify;
                    
                    float   ifw = Default.Width;
                    GetValue("Width", ref ifw, Default.Width);
                    Value.Width = ifw;

                    float   ifh = Default.Height;
                    GetValue("Height", ref ifh, Default.Height);
                    Value.Height = ifh;
                }
                catch {
                }
                xelement = xlast;
            }
            catch {
            }
            return Value;
        }

        /// <summary>
        /// Reverses the Image branch of AddValue: a child element Name holding a Size attribute and
        /// a Base64 child.
        /// </summary>
        public Image GetValue( string Name, ref Image Value, Image Default ) {
            try {
                XmlElement xlast = xelement;
                try {
                    xelement = (XmlElement)xelement.GetElementsByTagName(Name)[0];

                    // Reads the Size attribute of the image element; zero or a missing attribute
                    // leaves Value unchanged.
                    long    size = 0;
                    GetValue("Size", ref size, 0);
                    if( size > 0 ) {
                        xelement = (XmlElement)xelement.GetElementsByTagName("Base64")[0];

                        // ReadBase64 decodes into this array, and the MemoryStream below is
                        // limited to the first size bytes.
                        byte[]   bits = new byte[size+10];
                        // A separate reader is built over the Base64 element's markup; Read moves
                        // it onto that element so that ReadBase64 decodes its text content.
                        TextReader stringreader = new StringReader(xelement.OuterXml);
                        XmlTextReader ValueText = new XmlTextReader(stringreader);
                        ValueText.Read();
                        ValueText.ReadBase64( bits, 0, (int)size );
                        MemoryStream stream = new MemoryStream(bits,0,(int)size);
                        // The stream is left open, because GDI+ needs the source stream for the
                        // lifetime of an image made by Image.FromStream.
                        Value = Image.FromStream(stream);
                    }

                }
                catch {
                }
                xelement = xlast;
            }
            catch {
            }
            return Default;
        }

        /// <summary>
        /// Value only supplies the enum type and must not be null. The attribute text goes through
        /// EnumConverter, so "Gradient" gives FillType.Gradient. The converted value is returned,
        /// not stored in Value, and a missing or unknown name returns Default.
        /// </summary>
        public Enum GetValue( string Name, Enum Value, Enum Default ) {
            try {
                string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                EnumConverter   EC = new EnumConverter(Value.GetType());
                Enum   enumvalue = (Enum) EC.ConvertFromString( Str );
                return enumvalue;
            }
            catch {
                return Default;
            }
        }

        /// <summary>
        /// Untyped reader: the runtime type of Value decides how the attribute is parsed, and the
        /// parsed value is returned. An IBaseObject is instead filled in place from the child
        /// element Name, with xelement restored afterwards.
        /// </summary>
        public object GetValue( string Name, object Value ) {
            if( Value == null ) {
                return null;
            }

            if( Value is IBaseObject ) {
                XmlElement xlast = xelement;
                try {
                    xelement = (XmlElement)xelement.GetElementsByTagName(Name)[0];
                    IBaseObject basevalue = (IBaseObject) Value;
                    basevalue.ReadXML( this );
                }
                catch {
                }
                xelement = xlast;

            }
            else {
                // Parse failures and missing attributes are caught here and fall through to the
                // final return.
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str == null ) {
                        return null;
                    }

                    if( Value is bool ) {
                        return bool.Parse(Str);
                    }
                    else if( Value is short ) {
                        return short.Parse(Str);
                    }
                    else if( Value is int ) {
                        return int.Parse(Str);
                    }
                    else if( Value is long ) {
                        return long.Parse(Str);
                    }
                    else if( Value is double ) {
                        return double.Parse(Str);
                    }
                    else if( Value is float ) {
                        return float.Parse(Str);
                    }
                    else if( Value is Enum ) {
                        EnumConverter   EC = new EnumConverter(Value.GetType());
                        Enum   enumvalue = (Enum) EC.ConvertFromString( Str );
                        return enumvalue;
                    }
                    else if( Value is Color ) {
                        ColorConverter colorconverter = new ColorConverter();
                        return (Color)colorconverter.ConvertFromString(Str);
                    }
                    else if( Value is Font ) {
                        FontConverter fontconverter = new FontConverter();
                        return (Font)fontconverter.ConvertFromString(Str);
                    }
                    else if( Value is string ) {
                        return Str;
                    }
                    else {
                        return Str;
                    }
                }
                catch {
                }
            }
            return "";
        }
        #endregion

        #region Extended Properties
        /// <summary>
        /// Indexer pair for terse persistence: the getter reads like GetValue and falls back to
        /// Default, and the setter writes only when the value differs from Default. Using the same
        /// Default on both sides restores omitted values; for example, this["Count", 0] = 0 writes
        /// nothing and later reads back 0.
        /// </summary>
        public int this[string Name, int Default]{
            get{    
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return int.Parse(Str);
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                if( value != Default ) {
                    // Convert.ToString uses the current culture, matching int.Parse in the getter.
                    xmlwriter.WriteAttributeString(Name, Convert.ToString(value));
                }
            }
        }

        public bool this[string Name, bool Default]{
            get{    
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return bool.Parse(Str);
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                // Written as True or False, which bool.Parse accepts.
                if( value != Default ) {
                    xmlwriter.WriteAttributeString(Name, Convert.ToString(value));
                }
            }
        }

        public string this[string Name, string Default] {
            get{
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return Str;
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                // String == compares contents, so a value equal in text to Default writes nothing.
                if( value != Default ) {
                    xmlwriter.WriteAttributeString(Name, value);
                }
            }
        }

        public float this[string Name, float Default]{
            get{    
                try {
                    string   Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return float.Parse(Str);
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                // Float and double text uses the current culture on both write and read.
                if( value != Default ) {
                    xmlwriter.WriteAttributeString(Name, Convert.ToString(value));
                }
            }
        }

        public double this[string Name, double Default]{
            get{
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return double.Parse(Str);
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                if( value != Default ) {
                    xmlwriter.WriteAttributeString(Name, Convert.ToString(value));
                }
            }
        }
        
        public short this[string Name, short Default]{
            get{
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return short.Parse(Str);
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                if( value != Default ) {
                    xmlwriter.WriteAttributeString(Name, Convert.ToString(value));
                }
            }
        }

        public long this[string Name, long Default]{
            get{
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return long.Parse(Str);
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                if( value != Default ) {
                    xmlwriter.WriteAttributeString(Name, Convert.ToString(value));
                }
            }
        }

        public Color this[string Name, Color Default]{
            get{
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return Color.FromArgb(int.Parse(Str));
                    }
                }
                catch {
                }
                return Default;
            }
            set{
                // Compares ARGB integers, so a color equal in value to Default but made
                // differently still counts as the default.
                if( Default.ToArgb() != value.ToArgb() ) {
                    xmlwriter.WriteAttributeString(Name, value.ToArgb().ToString());
                }
            }
        }
        
        // Return an attribute value as a string, empty string if doesnot exist
        public string this[string Name]{
            get{
                try {
                    string Str = ((System.Xml.XmlElement)xelement).Attributes[Name].Value;
                    if( Str != null ) {
                        return Str;
                    }
                }
                catch {
                }
                return "";
            }
            set{
                // Always written, with no default check, into the element that is open on the
                // writer.
                xmlwriter.WriteAttributeString(Name, value);
            }
        }
        #endregion
    }
}
