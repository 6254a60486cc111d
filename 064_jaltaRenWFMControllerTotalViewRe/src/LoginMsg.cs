/*
 * Defines the login message, which carries a password and an optional user name. Serialize writes
 * only the password after the header. Deserialize reads "password|username" from the field after
 * the header and accepts a password alone.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
	/// <summary>
	/// Summary description for LoginMsg.
	/// </summary>
	public class LoginMsg : MsgHeader
	{
		#region private member variables
		private string m_Password;

		private string m_Username;
		#endregion

		#region properties

		public string Password
		{
			get { return m_Password; }
			set { m_Password = value; }
		}

		public string Username
		{
			get{ return m_Username; }
			set{ m_Username = value; }
		}
		#endregion

		#region constructors
		public LoginMsg()
		{
			this.MsgType = MsgTypes.Login;
			RecordCount = 1;
		}
		#endregion

		#region public methods
		public override string Serialize()
		{
			return string.Format("{0}{1},", base.Serialize(), Password);
		}

		public override bool Deserialize(string msg)
		{
			if (!base.Deserialize(msg))
				return false;

			string[] fields = msg.Split(new char[]{','});

			if (fields.Length > 1)
			{
				string[] credFields = fields[1].Split(new char[]{'|'});
				
				// For example, the body "pw|ops," gives Password "pw" and Username "ops". A body
				// of "pw," gives Password "pw" and an empty Username.
				if (credFields.Length >= 2)
				{
					this.Password = credFields[0];
					this.Username = credFields[1];
					return true;
				}
				else if (credFields.Length == 1)
				{
					this.Password = credFields[0];
					this.Username = "";
					return true;
				}
			}

			// Reached when no comma follows the header fields.
			return false;
		}
		#endregion
	}
}
