/*
 * Reads and writes one summary-information property of a file through OLE structured storage,
 * using COM interop calls on ole32 and the IPropertySetStorage and IPropertyStorage interfaces.
 * Each call opens the file's storage exclusively, then opens the summary-information property set,
 * or creates it when setting. It reads or writes a single property selected by numeric id and then
 * releases the COM objects. PropVariant carries the value across the interop boundary as a type
 * tag plus an 8-byte value slot.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace jaltaRen.Framework.Common.FileSummary
{
    /// <summary>
    /// Offset 0 holds the variant type tag; pointerValue, byteValue and longValue all overlap at
    /// offset 8, so writing one overwrites the others.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct PropVariant
    {
        [FieldOffset(0)]
        public short variantType;
        
        [FieldOffset(8)]
        public IntPtr pointerValue;
        [FieldOffset(8)]
        public byte byteValue;
        [FieldOffset(8)]
        public long longValue;

        /// <summary>
        /// Only strings are handled: the tag becomes 31 (VT_LPWSTR) and the text is copied to
        /// unmanaged memory that the caller must free with FreeHGlobal; any other object leaves the
        /// struct unchanged.
        /// </summary>
        public void FromObject(object obj)
        {
            if (obj.GetType() == typeof(string))
            {
                variantType = 31;
                pointerValue = Marshal.StringToHGlobalUni((string)obj);
            }
        }
    }

    public class FileSummary
    {

        /// <summary>
        /// The only state is the target file; every call reopens its storage.
        /// </summary>
        FileInfo m_fileInfo;
        public FileSummary(FileInfo fileInfo)
        {
            m_fileInfo = fileInfo;
        }

        public FileSummary(string filename)
            : this(new FileInfo(filename))
        {

        }

        public void SetProperty(SummaryPropId summaryPropertID, string value)
        {

            IPropertySetStorage setStorage = null;

            uint returnValue = default(uint);

            Guid oleStorage = new Guid(Contracts.IPropertySetStorage);


            // The storage is opened read-write with exclusive sharing, so others cannot open the
            // file while the property is written.
            returnValue = ole32.StgOpenStorageEx(m_fileInfo.FullName,
                ole32.STGM.STGM_READWRITE | ole32.STGM.STGM_SHARE_EXCLUSIVE,
                ole32.STGFMT.STGFMT_ANY, 
                0,
                IntPtr.Zero,
                IntPtr.Zero,
                ref oleStorage,
                ref setStorage

                );
            if (returnValue != 0)
            {
                throw new Exception("SetProperty:StgOpenStorageEx could not open:" + m_fileInfo.FullName);

            }


            Guid sumId = new Guid(Contracts.FMTID_SummaryInformation);


            IPropertyStorage iProp = null;
            returnValue = setStorage.Open(ref sumId,
                (ole32.STGM.STGM_READWRITE | ole32.STGM.STGM_SHARE_EXCLUSIVE),
                out iProp
                );
            // If the summary-information set cannot be opened, it is created; the check that
            // follows then tests the result of Create.
            if (returnValue != 0)
            {
                returnValue = setStorage.Create(ref sumId, IntPtr.Zero, 0, 0x1002, ref iProp);
            }
            if (returnValue != 0)
            {
                Marshal.ReleaseComObject(setStorage);
                throw new Exception("SetProperty:Create could not open:" + m_fileInfo.FullName); 
            }

            PropSpec _PropSpec = new PropSpec();
            // ulKind 1 selects the property by numeric id, which is stored by casting the enum
            // value into the pointer-sized field.
            _PropSpec.ulKind = 1;  // PID
            _PropSpec.Name_Or_ID = (IntPtr)(int)summaryPropertID;   //PID


            //write the value
            PropVariant propertyVariant = new PropVariant();
            propertyVariant.FromObject(value);

            iProp.WriteMultiple(1, ref _PropSpec, ref propertyVariant, 0);
            // Frees the unmanaged string allocated by FromObject once WriteMultiple has used it.
            Marshal.FreeHGlobal(propertyVariant.pointerValue);

            // Changes are only persisted on Commit; on failure both COM objects are released
            // before throwing.
            returnValue = iProp.Commit(0);
            if (returnValue != 0)
            {
                Marshal.ReleaseComObject(iProp);
                Marshal.ReleaseComObject(setStorage);
                throw new Exception("SetProperty:Commit " + m_fileInfo.FullName);
            }

            Marshal.ReleaseComObject(iProp);
            iProp = null;

            Marshal.ReleaseComObject(setStorage);
            setStorage = null;
        }

        public string GetProperty(SummaryPropId summaryPropertID)
        {
            IPropertySetStorage setStorage = null;

            uint returnValue = default(uint);

            Guid oleStorage = new Guid(Contracts.IPropertySetStorage);


            returnValue = ole32.StgOpenStorageEx(m_fileInfo.FullName,
                ole32.STGM.STGM_DIRECT_SWMR | ole32.STGM.STGM_READWRITE | ole32.STGM.STGM_SHARE_EXCLUSIVE,
                ole32.STGFMT.STGFMT_ANY,
                0,
                IntPtr.Zero,
                IntPtr.Zero,
                ref oleStorage,
                ref setStorage
                );

            if (returnValue != 0)
            {
                throw new Exception("GetProperty:StgOpenStorageEx could not open:" + m_fileInfo.FullName);
               
            }

            Guid sumId = new Guid(Contracts.FMTID_SummaryInformation);

            IPropertyStorage iProp = null;

            //use the open and not create since create truncates the property
            returnValue = setStorage.Open(ref sumId,
                (ole32.STGM.STGM_READ | ole32.STGM.STGM_SHARE_EXCLUSIVE),
                out iProp
                );
            // Unlike SetProperty, a missing summary set is not created; the storage is released
            // and null is returned.
            if (returnValue != 0)
            {
                Marshal.ReleaseComObject(setStorage);
                return null;
            }

            PropVariant ValueStrings = new PropVariant();
            PropSpec _PropSpec = new PropSpec();
            _PropSpec.ulKind = 1; //* ulKind = PRSPEC_PROPID; */
            _PropSpec.Name_Or_ID = (IntPtr)(int)summaryPropertID;  //PID

            iProp.ReadMultiple(1, ref _PropSpec, ref ValueStrings);

            Marshal.ReleaseComObject(iProp);
            Marshal.ReleaseComObject(setStorage);

            iProp = null;
            setStorage = null;

            // Tag 30 (VT_LPSTR) is decoded as ANSI and any other tag as a Unicode pointer; the
            // string memory from ReadMultiple is freed with CoTaskMemFree only for tags 30 and 31.
            string result = ValueStrings.variantType == 30
                ? Marshal.PtrToStringAnsi(ValueStrings.pointerValue)
                : Marshal.PtrToStringUni(ValueStrings.pointerValue);
            if (ValueStrings.variantType == 30 || ValueStrings.variantType == 31)
            {
                Marshal.FreeCoTaskMem(ValueStrings.pointerValue);
            }
            return result;
        }
    }

}
