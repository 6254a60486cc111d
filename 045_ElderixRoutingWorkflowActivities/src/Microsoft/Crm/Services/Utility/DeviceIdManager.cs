// A plain stand-in for the CRM Online device registration (a Windows Live ID sign-in service, not
// rebuilt here): the device id and password are made once on this machine, kept in the user's
// profile, and loaded on later calls; nothing is sent to a registration server.
namespace Microsoft.Crm.Services.Utility
{
    using System;
    using System.IO;
    using System.ServiceModel.Description;

    public static class DeviceIdManager
    {
        public static ClientCredentials LoadOrRegisterDevice()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LiveDeviceID", "device.txt");
            string[] device = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            if (device.Length < 2)
            {
                device = new[] { "11" + Guid.NewGuid().ToString("N").Substring(0, 18), Guid.NewGuid().ToString("N") };
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, device);
            }

            ClientCredentials credentials = new ClientCredentials();
            credentials.UserName.UserName = device[0];
            credentials.UserName.Password = device[1];
            return credentials;
        }
    }
}
