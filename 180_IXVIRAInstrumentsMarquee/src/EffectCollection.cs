using System;
using System.ComponentModel;
using System.Drawing.Design;
using IXVIRA.Instruments.Common;
using IXVIRA.Instruments.Common;

namespace IXVIRA.Instruments.Marquee
{

    /// <summary>
    /// A collection of Marquee Effects used to indicate scrolling
    /// </summary>
	public class EffectCollection : BaseCollection
	{

		/// <summary>
		/// These names are the collection's display name and the XML element name used for each
		/// child effect.
		/// </summary>
		internal EffectCollection(IBaseControl basecontrol) : base(basecontrol)
		{
		    _name = "Effects";
		    _rootChildName = "Effect";
		}

        /// <summary>
        /// Creates a new Effect instance with the provided
        /// parameters and adds it to the collection.
        /// </summary>
		[Description("Creates a new Effect instance with the provided parameters and adds it to the collection.")]
		public Effect Create(int duration, EffectType effectType)
		{
		    // Create() adds the effect to the list before its duration and type are set.
		    Effect effect = Create();
		    effect.Duration = duration;
		    effect.EffectType = effectType;
		    return effect;
		}

        /// <summary>
        /// Creates a new Effect instance and
        /// adds it to the Ovjects.
        /// </summary>
		[Description("Creates a new Effect instance and adds it to the Ovjects.")]
		public Effect Create()
		{
		   
		    Effect newe = new Effect(_control,this);
            _list.Add(newe);
            StaticUpdate();
		    return newe;
		}

		/// <summary>
		/// Gets a generic reference to an object within the collection.
		/// </summary>
		/// <param name="index">Positional Index or Identifier.</param>
		/// <returns>An object reference when found, otherwise Nothing.</returns>
		public Effect this[object Index]
		{
			get
			{
				// A name lookup matches the effect type name, so with duplicate types this returns
				// the first effect of that type.
				if (Index is string)
				{
					foreach (Effect e in _list)
						if (((IBaseObject)e).GetName() == (string) Index)
							return e;

					// Every lookup that fails throws instead of returning null.
					throw(new ArgumentException("This is not a valid Name!"));
				}
				else if (Index is int)
				{
					int i = (int) Index;

					if ((i >= 0) && (i < _list.Count))
						return (Effect) _list[i];

					throw(new ArgumentException("This Index value is out of range!"));
				}
				else	if (Index is Effect)
				{
					foreach (Effect e  in _list)
					{
						if (e == Index)
							return e;
					}
					throw(new ArgumentException("This object is not contained in collection!"));
				}
				else
					throw(new ArgumentException("Invalid argument type (try using int)"));
			}
		}

		/// <summary>
		/// Lets the base collection create items, for example when reading XML, through the same
		/// path that adds them to the list.
		/// </summary>
		protected override IBaseObject CreateObject()
		{
		    return Create();
		}
		
		protected override int Add(object o)
		{
		    return base.Add((Effect)o);
		}
    }
}
