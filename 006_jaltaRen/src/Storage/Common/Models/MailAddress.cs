using System;

namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Mail Address Class.
    /// </summary>
    [Serializable]
    public class MailAddress : IMailAddress
    {
        /// <summary>
        /// Gets or sets the Address.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the DisplayName.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the Host.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Gets or sets the User.
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// ToString Override.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return string.Format("{0} ({1})", this.Address, this.DisplayName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MailAddress" /> class.
        /// </summary>
        public MailAddress()
        {
            this.Address = string.Empty;
            this.DisplayName = string.Empty;
            this.Host = string.Empty;
            this.User = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MailAddress" /> class.
        /// </summary>
        /// <param name="mailAddress">Rebix Mail Address.</param>
        public MailAddress(Rebex.Mime.Headers.MailAddress mailAddress)
        {
            // With a null source, every property stays null, because this constructor does not set
            // the empty defaults.
            if (mailAddress != null)
            {
                this.Address = mailAddress.Address;

                if (!string.IsNullOrEmpty(this.Address) && this.Address.Length > 1 && this.Address.StartsWith("'") && this.Address.EndsWith("'"))
                {
                    this.Address = this.Address.Substring(1, this.Address.Length - 2);
                }

                if (!string.IsNullOrEmpty(this.Address) && this.Address.Length > 0 && this.Address.EndsWith("."))
                {
                    this.Address = this.Address.Substring(0, this.Address.Length - 1);
                }

                this.DisplayName = mailAddress.DisplayName;
                this.Host = mailAddress.Host;
                this.User = mailAddress.User;
            }
        }
    }
}
