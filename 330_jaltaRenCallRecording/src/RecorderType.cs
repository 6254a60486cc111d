/*
 * Describes a recorder plugin class. It checks that the class implements ICallRecorder, builds a
 * RecorderName from the class's full name and DisplayName attribute, and creates new instances on
 * demand. Equality follows the underlying Type, while RecorderTypeCollection keys its entries by
 * RecorderName.
 */
using System;
using System.ComponentModel;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class RecorderType : IEquatable<RecorderType>
    {
        private readonly Type mType;
        private readonly RecorderName mName;

        internal RecorderType(Type aType)
        {
            // Rejecting any type that is not an ICallRecorder means the cast in CreateInstance
            // cannot fail for that reason.
            if (typeof (ICallRecorder).IsAssignableFrom(aType))
            {
                mType = aType;
                mName = RecorderNameFrom(mType);
            }
            else
            {
                throw new ArgumentException(string.Format("{0} is not of type ICallRecorder", aType.FullName), "aType");
            }
        }

        public RecorderName Name
        {
            get { return mName; }
        }

        public override string ToString()
        {
            return Name.DisplayName;
        }

        public bool Equals(RecorderType lRecorderType)
        {
            if (lRecorderType == null) return false;
            return Equals(mType, lRecorderType.mType);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as RecorderType);
        }

        public override int GetHashCode()
        {
            return mType == null ? 0 : mType.GetHashCode();
        }

        public ICallRecorder CreateInstance()
        {
            // The type needs a public parameterless constructor, and each call returns a new
            // instance.
            return (ICallRecorder)Activator.CreateInstance(mType);
        }

        private static RecorderName RecorderNameFrom(Type aType)
        {
            // Inherited DisplayName attributes count as well. The first one found supplies the
            // display text; without one, RecorderName falls back to the full type name.
            var displayNameAttributes = (DisplayNameAttribute[])aType.GetCustomAttributes(typeof(DisplayNameAttribute), true);
            return new RecorderName(aType.FullName, displayNameAttributes.Length > 0 ? displayNameAttributes[0].DisplayName : null);
        }
    }
}
