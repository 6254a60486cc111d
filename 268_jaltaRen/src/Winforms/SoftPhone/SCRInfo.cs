namespace jaltaRen.WinForms.SoftPhone
{
    // Moved as it stood from SoftPhoneController.cs (kept out on SoftPhoneState): frmConnectProgress
    // takes the recording servers as a List<SCRInfo>.
    public struct SCRInfo
    {
        public SCRInfo(string ip1, string ip2)
        {
            mediaIp = ip1;
            scr_ip = ip2;
        }
        public string mediaIp;
        public string scr_ip;
    }
}
