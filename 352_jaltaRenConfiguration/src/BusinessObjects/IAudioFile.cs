/*
 * Describes an audio file as its raw bytes plus file name, language, name, location and extension,
 * each readable and writable.
 */
using Csla;
using Csla.Core;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects
{
  public interface IAudioFile
  {
    byte[] FileData { get; set; }

    string Filename { get; set; }

    Languages Language { get; set; }

    string Name { get; set; }

    string Location { get; set; }

    string Extension { get; set; }
  }
}
