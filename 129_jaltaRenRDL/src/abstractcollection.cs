/*
 * Typed wrappers over ArrayList, each holding one kind of value (bool, uint, string, or a named
 * element or enum-like type), plus two XML-mapped element classes built from such lists. Every
 * collection stores items boxed or as references in the base list; its Add appends the argument
 * and returns it. A parameterless Add, where present, appends a default value. Insert and Remove
 * hand straight to ArrayList, and the typed indexer casts each item back on read. In the element
 * classes, XmlSerializer reads and writes the double-underscore fields. Matching properties marked
 * XmlIgnore create an empty list on first read, so callers can append without null checks.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.RDL {
    /// <summary>
    /// Serializable lets formatter-based serialization persist the list together with its items.
    /// EditorBrowsable Advanced hides the class from editor completion lists unless advanced
    /// members are shown. These bool items are stored boxed inside the ArrayList.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PrintOnFirstPageCollection: System.Collections.ArrayList {
        /// <summary>
        /// Appends at the end and returns the same value, so a caller can add and use it in one
        /// expression. The position is not returned; after the call it is Count - 1.
        /// </summary>
        public bool Add(bool obj) {
            base.Add(obj);
            return obj;
        }
        /// <summary>
        /// Appends false as the default entry. Starting from an empty list, Count becomes 1 and
        /// this[0] reads false.
        /// </summary>
        public bool Add() {
            return this.Add(false);
        }
        /// <summary>
        /// Index may run from 0 to Count inclusive, and Count appends at the end. Anything outside
        /// that range makes ArrayList throw ArgumentOutOfRangeException. Items at or after the
        /// index shift up by one.
        /// </summary>
        public void Insert(int index, bool obj) {
            base.Insert(index, obj);
        }
        /// <summary>
        /// Removes only the first element that Equals the value. For example, [true, false, false]
        /// with Remove(false) leaves [true, false]. An absent value leaves the list unchanged and
        /// raises no error.
        /// </summary>
        public void Remove(bool obj) {
            base.Remove(obj);
        }
        /// <summary>
        /// The getter unboxes to bool, so it throws InvalidCastException for an item that the
        /// inherited Add(object) stored with another type, such as a string. Index must be 0 to
        /// Count - 1.
        /// </summary>
        public bool this[int index] {
            get { return (bool)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Same wrapper shape as the bool lists, but items are DataElementOutput values.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataElementOutputCollection: System.Collections.ArrayList {
        public DataElementOutput Add(DataElementOutput obj) {
            base.Add(obj);
            return obj;
        }
        public DataElementOutput Add() {
            // The default entry is DataElementOutput.Output, so a parameterless call on an empty
            // list leaves that member at index 0.
            return this.Add(DataElementOutput.Output);
        }
        public void Insert(int index, DataElementOutput obj) {
            base.Insert(index, obj);
        }
        public void Remove(DataElementOutput obj) {
            base.Remove(obj);
        }
        public DataElementOutput this[int index] {
            // Casts the stored object back. An element of an unrelated type, added through the
            // base object overloads, throws InvalidCastException here.
            get { return (DataElementOutput)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// String list with no parameterless Add, so every entry comes from a caller-supplied string.
    /// Null is accepted because ArrayList allows null items.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BackgroundGradientTypeCollection: System.Collections.ArrayList {
        /// <summary>
        /// Returns the very string passed in, which lets the caller keep using it inline.
        /// </summary>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        /// <summary>
        /// Matching uses string Equals, which compares the characters exactly and is
        /// case-sensitive. Remove("A") leaves an element "a" in place and takes out only the first
        /// "A".
        /// </summary>
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            // A null item reads back as null, because casting a null object to string succeeds.
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// List of LineType items. Its parameterless Add builds a new element instead of using a fixed
    /// default.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LineTypeCollection: System.Collections.ArrayList {
        public LineType Add(LineType obj) {
            base.Add(obj);
            return obj;
        }
        public LineType Add() {
            // Constructs a LineType with its parameterless constructor and appends it. It returns
            // what the typed Add returned, so the caller can set members on the entry it gets
            // back.
            return this.Add(new LineType());
        }
        public void Insert(int index, LineType obj) {
            base.Insert(index, obj);
        }
        /// <summary>
        /// Finds the item to drop through LineType's Equals and removes only the first match.
        /// </summary>
        public void Remove(LineType obj) {
            base.Remove(obj);
        }
        public LineType this[int index] {
            get { return (LineType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Holds plain text entries, kept exactly as given. Nothing here parses, trims or deduplicates
    /// them, so the same name can appear twice.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ClassNameCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Keeps each entry as an uninterpreted string. Any conversion to a number or other value is
    /// left to the code that reads the list.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CrossAtCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// One string per entry. Inserting at Count behaves like Add but returns nothing.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CommandTextCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Bool list whose parameterless Add supplies false, matching the other bool lists in this
    /// file.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PageBreakAtStartCollection: System.Collections.ArrayList {
        public bool Add(bool obj) {
            base.Add(obj);
            return obj;
        }
        public bool Add() {
            return this.Add(false);
        }
        public void Insert(int index, bool obj) {
            base.Insert(index, obj);
        }
        public void Remove(bool obj) {
            base.Remove(obj);
        }
        public bool this[int index] {
            get { return (bool)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// DrillthroughType list. Its parameterless Add appends a freshly constructed element for the
    /// caller to fill in.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DrillthroughTypeCollection: System.Collections.ArrayList {
        public DrillthroughType Add(DrillthroughType obj) {
            base.Add(obj);
            return obj;
        }
        public DrillthroughType Add() {
            return this.Add(new DrillthroughType());
        }
        public void Insert(int index, DrillthroughType obj) {
            base.Insert(index, obj);
        }
        public void Remove(DrillthroughType obj) {
            base.Remove(obj);
        }
        public DrillthroughType this[int index] {
            get { return (DrillthroughType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Sizes are stored as raw strings and are not checked for format. Any text, including an empty
    /// string, is kept.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class FontSizeCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// The default entry is UsedInQuery.False, an enum-like member rather than the bool false used
    /// by the bool lists.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UsedInQueryCollection: System.Collections.ArrayList {
        public UsedInQuery Add(UsedInQuery obj) {
            base.Add(obj);
            return obj;
        }
        public UsedInQuery Add() {
            return this.Add(UsedInQuery.False);
        }
        public void Insert(int index, UsedInQuery obj) {
            base.Insert(index, obj);
        }
        public void Remove(UsedInQuery obj) {
            base.Remove(obj);
        }
        public UsedInQuery this[int index] {
            get { return (UsedInQuery)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Bool list. Remove(true) deletes only the first true entry, leaving later ones in place.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class InsidePlotAreaCollection: System.Collections.ArrayList {
        public bool Add(bool obj) {
            base.Add(obj);
            return obj;
        }
        public bool Add() {
            return this.Add(false);
        }
        public void Insert(int index, bool obj) {
            base.Insert(index, obj);
        }
        public void Remove(bool obj) {
            base.Remove(obj);
        }
        public bool this[int index] {
            get { return (bool)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// List of ColumnGroupingType elements. A parameterless Add appends a new one built by its
    /// parameterless constructor.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ColumnGroupingTypeCollection: System.Collections.ArrayList {
        public ColumnGroupingType Add(ColumnGroupingType obj) {
            base.Add(obj);
            return obj;
        }
        public ColumnGroupingType Add() {
            return this.Add(new ColumnGroupingType());
        }
        public void Insert(int index, ColumnGroupingType obj) {
            base.Insert(index, obj);
        }
        public void Remove(ColumnGroupingType obj) {
            base.Remove(obj);
        }
        public ColumnGroupingType this[int index] {
            get { return (ColumnGroupingType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// String list. The setter can replace an entry with null, and the getter then returns null
    /// rather than throwing.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SortExpressionScopeCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Bool list. The indexer setter boxes the bool, and the getter unboxes it, so a direct
    /// base-list write of any other type breaks reads.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CanShrinkCollection: System.Collections.ArrayList {
        public bool Add(bool obj) {
            base.Add(obj);
            return obj;
        }
        public bool Add() {
            return this.Add(false);
        }
        public void Insert(int index, bool obj) {
            base.Insert(index, obj);
        }
        public void Remove(bool obj) {
            base.Remove(obj);
        }
        public bool this[int index] {
            get { return (bool)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// String entries are compared exactly on Remove. Two strings that differ only in case are
    /// treated as different entries.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CollationCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Free-form string entries, with no check that they refer to anything.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ToggleItemCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// String list. Items keep the order in which they were added or inserted.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ValueFieldCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Unsigned 32-bit list. Negative numbers cannot pass through the typed overloads.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AutoRefreshCollection: System.Collections.ArrayList {
        public uint Add(uint obj) {
            base.Add(obj);
            return obj;
        }
        public uint Add() {
            // The literal 0 binds to Add(uint) and not to the inherited Add(object), because a
            // constant int converts implicitly to uint and that conversion is the better one. The
            // list therefore holds a boxed uint that the getter can unbox. A non-constant int
            // variable would instead bind to Add(object) and store a boxed int, which the getter
            // then fails to unbox.
            return this.Add(0);
        }
        public void Insert(int index, uint obj) {
            base.Insert(index, obj);
        }
        public void Remove(uint obj) {
            base.Remove(obj);
        }
        public uint this[int index] {
            get { return (uint)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// PlotAreaType list. The parameterless Add appends a newly constructed element.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PlotAreaTypeCollection: System.Collections.ArrayList {
        public PlotAreaType Add(PlotAreaType obj) {
            base.Add(obj);
            return obj;
        }
        public PlotAreaType Add() {
            return this.Add(new PlotAreaType());
        }
        public void Insert(int index, PlotAreaType obj) {
            base.Insert(index, obj);
        }
        public void Remove(PlotAreaType obj) {
            base.Remove(obj);
        }
        public PlotAreaType this[int index] {
            get { return (PlotAreaType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// The default entry is Palette.Default.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PaletteCollection: System.Collections.ArrayList {
        public Palette Add(Palette obj) {
            base.Add(obj);
            return obj;
        }
        public Palette Add() {
            return this.Add(Palette.Default);
        }
        public void Insert(int index, Palette obj) {
            base.Insert(index, obj);
        }
        public void Remove(Palette obj) {
            base.Remove(obj);
        }
        public Palette this[int index] {
            get { return (Palette)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// ImageType list. Insert places a caller-built element at any position from 0 to Count.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ImageTypeCollection: System.Collections.ArrayList {
        public ImageType Add(ImageType obj) {
            base.Add(obj);
            return obj;
        }
        public ImageType Add() {
            return this.Add(new ImageType());
        }
        public void Insert(int index, ImageType obj) {
            base.Insert(index, obj);
        }
        public void Remove(ImageType obj) {
            base.Remove(obj);
        }
        public ImageType this[int index] {
            get { return (ImageType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// The default entry is Layout.Column.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LayoutCollection: System.Collections.ArrayList {
        public Layout Add(Layout obj) {
            base.Add(obj);
            return obj;
        }
        public Layout Add() {
            return this.Add(Layout.Column);
        }
        public void Insert(int index, Layout obj) {
            base.Insert(index, obj);
        }
        public void Remove(Layout obj) {
            base.Remove(obj);
        }
        public Layout this[int index] {
            get { return (Layout)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// The default entry is AccentSensitivity.True. Note that it is not a plain bool.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AccentSensitivityCollection: System.Collections.ArrayList {
        public AccentSensitivity Add(AccentSensitivity obj) {
            base.Add(obj);
            return obj;
        }
        public AccentSensitivity Add() {
            return this.Add(AccentSensitivity.True);
        }
        public void Insert(int index, AccentSensitivity obj) {
            base.Insert(index, obj);
        }
        public void Remove(AccentSensitivity obj) {
            base.Remove(obj);
        }
        public AccentSensitivity this[int index] {
            get { return (AccentSensitivity)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// String list. Entries are taken as given, without any check on their content.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SortExpressionCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// RectangleType list. The parameterless Add appends a new element, and the caller populates it
    /// afterwards.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class RectangleTypeCollection: System.Collections.ArrayList {
        public RectangleType Add(RectangleType obj) {
            base.Add(obj);
            return obj;
        }
        public RectangleType Add() {
            return this.Add(new RectangleType());
        }
        public void Insert(int index, RectangleType obj) {
            base.Insert(index, obj);
        }
        public void Remove(RectangleType obj) {
            base.Remove(obj);
        }
        public RectangleType this[int index] {
            get { return (RectangleType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Inside this namespace, Type resolves to the type declared here, not System.Type. Members of
    /// the enclosing namespace take precedence over types imported by using System. The Type.None
    /// default below relies on that.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TypeCollection: System.Collections.ArrayList {
        public Type Add(Type obj) {
            base.Add(obj);
            return obj;
        }
        public Type Add() {
            return this.Add(Type.None);
        }
        public void Insert(int index, Type obj) {
            base.Insert(index, obj);
        }
        public void Remove(Type obj) {
            base.Remove(obj);
        }
        public Type this[int index] {
            get { return (Type)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// String list. Duplicates are allowed, and Remove drops only the first equal entry.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DetailDataElementNameCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Bool list with a false default from the parameterless Add.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ClusteredCollection: System.Collections.ArrayList {
        public bool Add(bool obj) {
            base.Add(obj);
            return obj;
        }
        public bool Add() {
            return this.Add(false);
        }
        public void Insert(int index, bool obj) {
            base.Insert(index, obj);
        }
        public void Remove(bool obj) {
            base.Remove(obj);
        }
        public bool this[int index] {
            get { return (bool)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Margin values are kept as unparsed strings. Units or numbers inside them are not checked.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TopMarginCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// DataValueType list. The parameterless Add appends a fresh instance.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataValueTypeCollection: System.Collections.ArrayList {
        public DataValueType Add(DataValueType obj) {
            base.Add(obj);
            return obj;
        }
        public DataValueType Add() {
            return this.Add(new DataValueType());
        }
        public void Insert(int index, DataValueType obj) {
            base.Insert(index, obj);
        }
        public void Remove(DataValueType obj) {
            base.Remove(obj);
        }
        public DataValueType this[int index] {
            get { return (DataValueType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// The default entry is CommandType.Text. System.Data is not imported, so CommandType here is
    /// the type found in this namespace.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CommandTypeCollection: System.Collections.ArrayList {
        public CommandType Add(CommandType obj) {
            base.Add(obj);
            return obj;
        }
        public CommandType Add() {
            return this.Add(CommandType.Text);
        }
        public void Insert(int index, CommandType obj) {
            base.Insert(index, obj);
        }
        public void Remove(CommandType obj) {
            base.Remove(obj);
        }
        public CommandType this[int index] {
            get { return (CommandType)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// Bool list. Insert at Count appends, and any larger index throws.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class RepeatOnNewPageCollection: System.Collections.ArrayList {
        public bool Add(bool obj) {
            base.Add(obj);
            return obj;
        }
        public bool Add() {
            return this.Add(false);
        }
        public void Insert(int index, bool obj) {
            base.Insert(index, obj);
        }
        public void Remove(bool obj) {
            base.Remove(obj);
        }
        public bool this[int index] {
            get { return (bool)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// String list. Entries are stored verbatim, with no evaluation of their content.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class HiddenVisibilityCollection: System.Collections.ArrayList {
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }
        public void Remove(string obj) {
            base.Remove(obj);
        }
        public string this[int index] {
            get { return (string)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// The XmlType attribute gives XmlSerializer the schema type name and namespace for this class.
    /// The element content comes from the collection fields, and anything unmapped goes to AnyAttr
    /// and Any.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "TableCellType", Namespace = @"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TableCellType {
        /// <summary>
        /// XmlAnyAttribute collects attributes on the element that no member maps, and writes them
        /// back out on serialization. It stays null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttribute()]
        public XmlAttribute[] AnyAttr;
        /// <summary>
        /// XmlElement on a collection field makes XmlSerializer write each item as its own
        /// qualified ReportItems element directly under the cell, with no wrapper element.
        /// IsNullable false means null items are left out rather than written as nil.
        /// </summary>
        [XmlElement(ElementName = "ReportItems", Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false, Type = typeof(ReportItemsType), Namespace = @"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;
        /// <summary>
        /// Each uint item becomes a ColSpan element whose text is the xsd unsignedInt form of the
        /// number. The element is namespace-qualified, like the other mapped elements.
        /// </summary>
        [XmlElement(ElementName = "ColSpan", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "unsignedInt", IsNullable = false, Type = typeof(uint), Namespace = @"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ColSpanCollection __ColSpanCollection;
        /// <summary>
        /// XmlAnyElement receives an element that no other member of the class maps.
        /// </summary>
        [XmlAnyElement()]
        public XmlElement Any;
        /// <summary>
        /// XmlIgnore stops the serializer from mapping this property as well. Without it, the same
        /// ReportItems data would be mapped through both the field and the property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ReportItemsTypeCollection ReportItemsCollection {
            get {
                // Lazy creation means the getter never returns null. After the first read, the
                // field holds an empty list, which still serializes to no ReportItems elements.
                if (__ReportItemsCollection == null) {
                    __ReportItemsCollection = new ReportItemsTypeCollection();
                }
                return __ReportItemsCollection;
            }
            // Accepts null. The next get then replaces it with a new empty list.
            set {
                __ReportItemsCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public ColSpanCollection ColSpanCollection {
            get {
                if (__ColSpanCollection == null) {
                    __ColSpanCollection = new ColSpanCollection();
                }
                return __ColSpanCollection;
            }
            // Assigning a list shares that instance with the caller, so later changes made through
            // either reference show up in the serialized output.
            set {
                __ColSpanCollection = value;
            }
        }
    }
    /// <summary>
    /// XML-mapped element holding grid-line settings as two element lists, plus catch-all members
    /// for unmapped attributes and elements.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "MajorGridLinesType", Namespace = @"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MajorGridLinesType {
        /// <summary>
        /// Keeps unmapped attributes from parsed input so that they are written back out when the
        /// object is serialized.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttribute()]
        public XmlAttribute[] AnyAttr;
        /// <summary>
        /// Each bool item becomes a ShowGridLines element with xsd boolean text, so true is written
        /// as "true".
        /// </summary>
        [XmlElement(ElementName = "ShowGridLines", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean", IsNullable = false, Type = typeof(bool), Namespace = @"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ShowGridLinesCollection __ShowGridLinesCollection;
        /// <summary>
        /// Each StyleType item is written as its own Style element directly under this element.
        /// IsNullable false keeps null items from appearing as nil elements.
        /// </summary>
        [XmlElement(ElementName = "Style", Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false, Type = typeof(StyleType), Namespace = @"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        /// <summary>
        /// Receives an element that no named member maps.
        /// </summary>
        [XmlAnyElement()]
        public XmlElement Any;
        /// <summary>
        /// Excluded from XML mapping so that the field alone carries the ShowGridLines data.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ShowGridLinesCollection ShowGridLinesCollection {
            get {
                // Creates the list on first read. Code can then call ShowGridLinesCollection.Add()
                // without a null check, and a false entry is appended.
                if (__ShowGridLinesCollection == null) {
                    __ShowGridLinesCollection = new ShowGridLinesCollection();
                }
                return __ShowGridLinesCollection;
            }
            // Null is allowed here. The getter then builds a new empty list on its next call.
            set {
                __ShowGridLinesCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public StyleTypeCollection StyleCollection {
            // Same lazy creation as ShowGridLinesCollection. The serializer sees null until either
            // property getter runs, and either state writes no Style elements.
            get {
                if (__StyleCollection == null) {
                    __StyleCollection = new StyleTypeCollection();
                }
                return __StyleCollection;
            }
            // Replaces the backing list outright. Items in the previous list are no longer
            // serialized with this element.
            set {
                __StyleCollection = value;
            }
        }
    }
}
