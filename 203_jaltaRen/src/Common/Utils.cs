using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace jaltaRen.Common
{
    public class Utils
    {
        #region GetCurrentDirectory
        /// <summary>
        /// Returns the folder of the calling assembly's file, ending with a backslash, e.g.
        /// "C:\\App\\bin\\x.exe" gives "C:\\App\\bin\\".
        /// </summary>
        public static string GetCurrentDirectory()
        {
            // GetCallingAssembly gives the assembly of the method that called this one, not this
            // library's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            string exeFile = assembly.Location; //! Location of the callers Assembly
            int pos = exeFile.LastIndexOf("\\") + 1;
            exeFile = exeFile.Remove(pos, exeFile.Length - pos);
            return exeFile;
        }
        #endregion

        #region Create File

        /// <summary>
        /// Writes the bytes to filepath, creating its folder first; returns false only when the
        /// path holds no backslash.
        /// </summary>
        public static bool CreateFile(byte[] array, string filepath)
        {
            int n = filepath.LastIndexOf("\\"); //! Find position of last '\' symbol.
            if (n == -1) //! If the string doesn't contain substring '\' then there is no path to the file. 
                return false;

            string dir = filepath.Substring(0, n); // file path..
            if (!Directory.Exists(dir)) //! We check whether a directory exists or not. 
                Directory.CreateDirectory(dir); //! If the directory doesn't exists. we create it. 

            //! Create a file and write byte array here..
            using (FileStream fsSource = new FileStream(filepath, FileMode.Create))
            {
                fsSource.Write(array, 0, array.Length);
            }

            return true; //! Means that file has been created successfully.
        }

        #endregion
    }
}
