/*
 * Declares the enumerations used for report objects. Most of them mirror report-definition values
 * and carry XmlEnumAttribute tags, so XmlSerializer writes and reads each member as the exact text
 * given in its attribute. Here that text always matches the member name. The DataElementOutput
 * family repeats one member set under several type names. Most have Output, NoOutput, ContentsOnly
 * and Auto, but DataElementOutput234 and DataElementOutput23456 stop at ContentsOnly, so those two
 * cannot hold Auto. ChartElementOutput keeps only Output and NoOutput, and CellDataElementOutput
 * has no Auto either. BorderProperties and CellFormat carry no attributes, so their text form is
 * the member name.
 */
using jaltaRen.Framework.Common.Logging;
using System;

namespace jaltaRen.RDL
{
    /// <summary>
    /// Enumerations for report border properties.
    /// </summary>
    public enum BorderProperties
    {
        /// <summary>
        /// Members take implicit values from zero in declaration order, so Bottom is 0, Top 1, Left
        /// 2, Right 3 and Default 4. Inserting or reordering members shifts those numbers for any
        /// code that casts these values to or from integers or stores them as integers.
        /// </summary>
        Bottom,
        /// <summary>
        /// Top is 1, and the enum has no Flags attribute. Combining sides with a bitwise OR gives
        /// Top | Left = 1 | 2 = 3, which equals Right, so sides cannot be combined into one value.
        /// </summary>
        Top,
        /// <summary>
        /// Left is 2. ToString on it gives "Left", and Enum.Parse of "Left" returns it, because no
        /// XmlEnum attribute renames it.
        /// </summary>
        Left,
        /// <summary>
        /// Right is 3, the last of the four sides. Casting an int outside 0 to 4 to this enum does
        /// not fail; it yields an unnamed value that matches no member.
        /// </summary>
        Right,
        /// <summary>
        /// Default is 4 and sits apart from the four sides. It is not the zero value, so a newly
        /// created field or array element of this type starts as Bottom, not Default.
        /// </summary>
        Default
    }
    /// <summary>
    /// Enumeration for Cell Elements.
    /// </summary>
    public enum CellFormat
    {
        /// <summary>
        /// Currency is 0, so an unset CellFormat field or array element defaults to Currency rather
        /// than String. XmlSerializer writes it as "Currency" because no attribute renames it.
        /// </summary>
        Currency,
        /// <summary>
        /// String is 1. Its name matches the C# type name, so it is written as CellFormat.String,
        /// and renaming it changes its text form wherever the name is serialized.
        /// </summary>
        String
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput2
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput23
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput234
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput2345
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput23456
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput234567
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput2345678
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput23456789
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput2345678910
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum DataElementOutput234567891011
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum ChartElementOutput
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,
    }

    /// <remarks/>
    [Serializable()]
    public enum CommandType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Text")]
        Text,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("StoredProcedure")]
        StoredProcedure,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TableDirect")]
        TableDirect,
    }

    /// <remarks/>
    [Serializable()]
    public enum CellDataElementOutput
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,
    }

    /// <remarks/>
    [Serializable()]
    public enum AccentSensitivity
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("True")]
        True,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("False")]
        False,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }

    /// <remarks/>
    [Serializable()]
    public enum CaseSensitivity
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("True")]
        True,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("False")]
        False,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }
}
