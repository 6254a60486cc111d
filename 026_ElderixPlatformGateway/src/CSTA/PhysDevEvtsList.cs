namespace Elderix.PlatformGateway.CSTA
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("PhysDevEvtsList")]
    public class PhysDevEvtsList : EntityBase<PhysDevEvtsList>
    {
        [System.Xml.Serialization.XmlElementAttribute("buttonInformation")]
        public ButtonInformationCaps ButtonInformation { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("buttonPress")]
        public ButtonPressEventCaps ButtonPress { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("displayUpdated")]
        public DisplayUpdatedCaps DisplayUpdated { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("hookswitch")]
        public HookswitchCaps Hookswitch { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("lampMode")]
        public LampModeCaps LampMode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("messageWaiting")]
        public MessageWaitingCaps MessageWaiting { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("microphoneGain")]
        public MicrophoneGainCaps MicrophoneGain { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("microphoneMute")]
        public MicrophoneMuteCaps MicrophoneMute { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ringerStatus")]
        public RingerStatusCaps RingerStatus { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("speakerMute")]
        public SpeakerMuteCaps SpeakerMute { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("speakerVolume")]
        public SpeakerVolumeCaps SpeakerVolume { get; set; }

        public PhysDevEvtsList()
        {
            SpeakerVolume = new SpeakerVolumeCaps();
            SpeakerMute = new SpeakerMuteCaps();
            RingerStatus = new RingerStatusCaps();
            MicrophoneMute = new MicrophoneMuteCaps();
            MicrophoneGain = new MicrophoneGainCaps();
            MessageWaiting = new MessageWaitingCaps();
            LampMode = new LampModeCaps();
            Hookswitch = new HookswitchCaps();
            DisplayUpdated = new DisplayUpdatedCaps();
            ButtonPress = new ButtonPressEventCaps();
            ButtonInformation = new ButtonInformationCaps();
        }
    }
}
