using System;
using System.Drawing;

namespace jaltaRen.WinForms.Wizards.Common
{
	// Description of an action preformed by a wizard
	// This is used to recorded completion state and store information about that action
	[Serializable]
	public class Action
	{
		private string m_name; // The name of the action
		private string m_message; // Messages produced from performing the action
		private string m_error; // Errors that have been produced from performing the action
		private string m_helpLink;
		private StatusType m_statusType;
		private Bitmap m_statusImage;

		// Determines how the imageVisual behaves
		public Bitmap StatusImage {
			get {
				// The image follows StatusType on every read, replacing whatever was set. An
				// unlisted status leaves the last stored image in place.
				switch (this.StatusType) {
					case StatusType.Pending:
						StatusImage = Properties.Resources.flash;
						break;

					case StatusType.Processing:
						StatusImage = Properties.Resources.arrow_right_blue;
						break;

					case StatusType.Success:
						StatusImage = Properties.Resources.check2;
						break;

					case StatusType.Error:
						StatusImage = Properties.Resources.delete2;
						break;

					case StatusType.Warning:
						StatusImage = Properties.Resources.warning;
						break;
				}
				// Returns the field the switch above just wrote through the setter.
				return m_statusImage;
			}

			// A value set here lasts only until the next read while the status is one of the
			// listed kinds.
			set { m_statusImage = value; }
		}


		public StatusType StatusType {
			get { return m_statusType; }
			set { m_statusType = value; }
		}

		public string Message {
			get { return m_message; }
			set { m_message = value; }
		}

		public string Error {
			get { return m_error; }
			set { m_error = value; }
		}

		public string Name {
			get { return m_name; }
			set { m_name = value; }
		}

		public string HelpLink {
			get { return m_helpLink; }
			set { m_helpLink = value; }
		}


		// abilty to create a single blank visual action object
		public Action() {

        }
		// abilty to create a single status visual action object
		public Action(string name, StatusType statusType, string message) {
			// Assignment goes through the properties, so the richer constructors chain onto this
			// one and add just their extra field.
			Name = name;
			StatusType = statusType;
			Message = message;
		}
		// ability to create a single status visual action object with error included
		public Action(string name, StatusType statusType, string message, string error) : this(name, statusType, message) {
			Error = error;
		}

		/// <summary>
		/// Fullest form, built by chaining through the error and basic constructors in turn.
		/// </summary>
		public Action(string name, StatusType statusType, string message, string error, string helpLink) : this(name, statusType, message, error) {
			HelpLink = helpLink;
		}
	}


}
