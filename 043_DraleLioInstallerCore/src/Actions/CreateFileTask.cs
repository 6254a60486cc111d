/*
 * Writes a given text to a named file inside a given folder, creating the folder first when it
 * does not exist.
 */
using System;
using System.IO;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// This task is used to create config file 
    /// </summary>
    public class CreateFileTask
    {
        private readonly string _installationPath;
        private readonly string _fileName;
        private readonly string _content;

        public CreateFileTask(string installationPath, string content, string fileName)
        {
            _installationPath = installationPath;
            _fileName = fileName;
            _content = content;
        }

        public void Execute()
        {
            try
            {
                if (!Directory.Exists(_installationPath))
                {
                    Directory.CreateDirectory(_installationPath);
                }
                // WriteAllText replaces any existing file of the same name.
                File.WriteAllText(Path.Combine(_installationPath, _fileName), _content);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message
                // text.
                throw new Exception($"An error occurred while creating file: {ex.Message}");
            }
        }
    }
}
