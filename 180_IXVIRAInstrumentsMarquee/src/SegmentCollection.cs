/*
 * Holds a marquee's Segment objects and creates them for designer code and for the base
 * collection. The parameterized Create is what the serializer's generated code calls; the
 * parameterless Create and CreateObject add a default segment. The indexer finds a segment by
 * name, by position or by reference, and throws ArgumentException when nothing matches or the key
 * has another type.
 */
using System;
using System.Timers;
using System.ComponentModel;
using System.Drawing;
using IXVIRA.Instruments.Common;

namespace IXVIRA.Instruments.Marquee
{
    public class SegmentCollection : BaseCollection
    {
        internal SegmentCollection(IBaseControl basecontrol) : base(basecontrol)
        {
            _name = "Segments";
            _rootChildName = "Segment";
        }

        [DescriptionAttribute("Creates a new Segment instance with the provided parameters and adds it to the collection.")]
        public Segment Create(string imageIndex, string text, System.Drawing.Color clr, System.Drawing.Font fnt, int offX, int offY)
        {
            Segment c = new Segment(_control, this);

            c.Text = text;
            c.Color = clr;
            c.Font = fnt;
            c.OffsetX = offX;
            c.OffsetY = offY;
            c.ImageIndex = imageIndex;
            _list.Add(c);

            this.StaticUpdate();

            return c;
        }

        /// <summary>
        /// Creates a new Segment instance and adds it to the collection.
        /// </summary>
        [DescriptionAttribute("Creates a new Segment instance and adds it to the collection.")]
        public Segment Create()
        {
            Segment c = new Segment(_control, this);

            _list.Add(c);

            _control.StaticUpdate();

        
            return c;
        }

        public Segment this[object Index]
        {
            get
            {
                // Names come from GetName, which is "Image" for any segment showing an image, so
                // the first match wins. Example: with a text segment "Hi" and two image segments,
                // this["Image"] returns the first image segment.
                if (Index is string)
                {
                    foreach (Segment o in _list)
                    {
                        if (((IBaseObject)o).GetName() == (string)Index)
                        {
                            return o;
                        }
                    }
                    throw new System.ArgumentException("This is not a valid Name!");
                }
                else if (Index is int)
                {
                    int i = (int)Index;
                    // Valid indices run from 0 to Count - 1; anything else throws instead of
                    // returning null.
                    if ((i >= 0) && (i < _list.Count))
                    {
                        return (Segment)_list[i];
                    }
                    throw new System.ArgumentException("This Index value is out of range!");
                }
                else if (Index is Segment)
                {
                    // Matches by reference, so this only confirms membership and returns the same
                    // instance.
                    foreach (Segment o in _list)
                    {
                        if (o == Index)
                        {
                            return o;
                        }
                    }
                    throw new System.ArgumentException("This object is not contained in collection!");
                }
                throw new System.ArgumentException("Invalid argument type (try using int)");
            }
        }

        /// <summary>
        /// A Segment is initialized before storing, which attaches it to this control and resets
        /// its text, color, font and image wrapper to the defaults.
        /// </summary>
        protected override int Add(object o)
        {
            if (o is Segment)
            {
                ((Segment)o).Initialize(_control, this);
            }

            return base.Add(o);
        }

        /// <summary>
        /// Lets the base collection make a new item through the parameterless Create, which also
        /// adds it to the list.
        /// </summary>
        protected override IBaseObject CreateObject()
        {
            return this.Create();
        }

    }
}
