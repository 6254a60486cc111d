/*
 * Action taken when no DTMF receiver is available: PlayRecording (0, the default), Skip or Divert.
 */
using System.ComponentModel;
using Csla;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [TypeConverter(typeof(LocalizedEnumConverter<DtmfReceiverUnavailableAction>))]
    public enum DtmfReceiverUnavailableAction 
    { 
        PlayRecording, 
        Skip, 
        Divert, 
    }
}
