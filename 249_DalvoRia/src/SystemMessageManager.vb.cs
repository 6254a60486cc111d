using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Web.UI.WebControls;
using Csla;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration;




namespace DalvoRia
{
	public class SystemMessageManager
	{
		private SystemMessagesCollection m_SystemMessages;
		
		public SystemMessageManager()
		{
			// The collection is created up front, so HasMessages and CreateTable never see a null
			// list.
			m_SystemMessages = new SystemMessagesCollection();
		}
		
		public bool HasMessages
		{
			get
			{
				if (m_SystemMessages.Count > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		
		public Table CreateTable()
		{
			Table oReturn = new Table();
			Table myTable = oReturn;
			
			myTable.CellPadding = 1;
			myTable.CellSpacing = 4;
			myTable.BorderWidth = new Unit(0);
			// The table spans the full width of its container, and the zero border leaves spacing
			// as the only separation between cells.
			myTable.Width = new Unit(100, UnitType.Percentage);
			
			// Messages render in the order they were added, each taking three consecutive rows. An
			// empty collection yields a table with no rows, so callers can check HasMessages
			// first.
			foreach (SystemMessage oMessage in m_SystemMessages)
			{
				// AddRange keeps the order of the returned array: title row, then detail row, then
				// filler row.
				myTable.Rows.AddRange(oMessage.GetTableRows());
			}
			
			return oReturn;
		}
		
		public SystemMessage AddSystemMessage(SystemMessage MySystemMessage)
		{
			m_SystemMessages.Add(MySystemMessage);
			// The same instance is returned so a caller can keep a reference to it for later
			// lookup or removal.
			return MySystemMessage;
		}
		
		/// <summary>
		/// A collection of SystemMessages
		/// </summary>
		/// <remarks>
		/// A Strongly type collection for system messages
		/// </remarks>
		/// <notes>
		/// All properties and methods of the standard collection class are
		/// inherited to this collection.  Only additional or overloaded
		/// methodes are documented here. 
		/// </notes>
		
		private class SystemMessagesCollection : System.Collections.CollectionBase
		{
			/// <summary>
			/// The public default constructor
			/// </summary>
			/// <remarks>The constructor is empty</remarks>
			
			public SystemMessagesCollection() : base()
			{
			}
			
			/// <summary>
			/// An Add method that allows to pass an existing object of the class
			/// to add a parameter to the collection via its constructor
			/// </summary>
			/// <param name="Value">The exiting object that is to be added to the
			/// collection.</param>
			/// <returns>
			/// Returns the same object for further use
			/// </returns>
			
			public SystemMessage Add(SystemMessage Value)
			{
				InnerList.Add(Value);
				return Value;
			}
			
			/// <summary>
			/// An Add Method that allows to add all aspects of the single element
			/// via the construction of the repective class
			/// </summary>
			/// <param name="sMessageTitle">The title of the message</param>
			/// <param name="sMessageDetail">The full message detail</param>
			/// <param name="SeverityLevel">The severity level of the message</param>
			/// <returns>
			/// A overloaded version of Add that creates and initializes
			/// the single element by passing the parms to the constructor of
			/// the SystemMessage.
			/// </returns>
			
			public SystemMessage Add(string sMessageTitle, string sMessageDetail, SystemMessage.SeverityLevel SeverityLevel)
			{
				// This overload builds the message itself and returns the new instance, since the
				// caller has no other reference to it.
				SystemMessage oValue = new SystemMessage(sMessageTitle, sMessageDetail, SeverityLevel);
				InnerList.Add(oValue);
				return oValue;
			}
			
			/// <summary>
			/// The public default Item method that allows to access elemnts
			/// in the little friendlier way with the Item property
			/// </summary>
			/// <param name="Index">Integer Index of the element within the collecion</param>
			/// <returns>The element that is specified by the Index</returns>
			
			public SystemMessage Item(int Index)
			{
				return (SystemMessage) InnerList[Index];
			}
			
			/// <summary>
			/// An Item function that returns an element of the colleciton by
			/// passing the element itself
			/// </summary>
			/// <param name="MySystemMessage">The exiting system message object within the collection.</param>
			/// <returns>The element found in the collection</returns>
			
			public SystemMessage Item(SystemMessage MySystemMessage)
			{
				int MyIndex = InnerList.IndexOf(MySystemMessage);
				// IndexOf returns -1 when the message is not in the list, so the indexer then
				// throws ArgumentOutOfRangeException rather than returning null.
				return (SystemMessage) InnerList[MyIndex];
			}
			
			/// <summary>
			/// Removes the element from the collection by passing the object
			/// </summary>
			/// <param name="MySystemMessage">The element within the collection to remove.</param>
			/// <returns>No return value</returns>
			
			public void Remove(SystemMessage MySystemMessage)
			{
				// ArrayList.Remove takes out only the first matching entry and does nothing if the
				// message is absent. Duplicates are possible because Add never checks for them.
				InnerList.Remove(MySystemMessage);
			}
			
			/// <summary>
			/// Removes an element from the collection by passing an Index parmeter
			/// </summary>
			/// <param name="Index">The integer value of the element within the colleciton that is to be deleted.  An ArgumentOutOfRangeException will be thrown if this is not a valid index in the collection.</param>
			
			public void Remove(int Index)
			{
				// An index outside 0 to Count-1 throws here, before the null check is reached. The
				// check only skips entries that were stored as null.
				SystemMessage MySystemMessage = (SystemMessage) InnerList[Index];
				if (MySystemMessage != null)
				{
					InnerList.Remove(MySystemMessage);
				}
			}
			
		}
		
		/// <summary>
		/// Names a separate class for the individual message
		/// </summary>
		/// <remarks>
		/// A class that defines the aspects of what a system message is
		/// and how it is displayed in the colleciton classes
		/// </remarks>
		public class SystemMessage
		{
			// CONSTRUCTOR
			// construct and initialize settings for a new instance
			/// <summary>
			/// This constructor is included to prevent other classes from instatiating
			/// the class by it's default constructor
			/// </summary>
			
			private SystemMessage() : base()
			{
			}
			
			/// <summary>
			/// Initializes a new SystemMessage with specified information
			/// </summary>
			/// <param name="sMessageTitle">The title of the message</param>
			/// <param name="sMessageDetail">The full message detail</param>
			/// <param name="Severity">The severity level that selects the image of the message</param>
			
			public SystemMessage(string sMessageTitle, string sMessageDetail, SeverityLevel Severity)
			{
				// Title and detail are stored as given, and null is accepted. The only writes are
				// in this constructor, so a message cannot change after it is built.
				_MessageDetail = sMessageDetail;
				_MessageTitle = sMessageTitle;
				_Message_Severity = Severity;
			}
			
			
			
			////////////////////////
			/// IMAGE REGISTRATION
			////////////////////////
			public const string S_WARNING_IMG_PATH = "/ZENVAFENWeb/images/Warning.png";
			/// <summary>
			/// The image paths are rooted at /ZENVAFENWeb. They resolve only while the site is served
			/// under that virtual directory.
			/// </summary>
			public const string S_REQUIRED_IMG_PATH = "/ZENVAFENWeb/images/required.gif";
			public const string S_INFORMATION_IMG_PATH = "/ZENVAFENWeb/images/Information.png";
			
			
			
			// MEMBERS (PRIVATE)
			/// <summary>
			/// The title of the message
			/// </summary>
			
			private string _MessageTitle;
			
			/// <summary>
			/// The full detial of the message
			/// </summary>
			
			private string _MessageDetail;
			
			/// <summary>
			/// The severity level of the message
			/// </summary>
			
			private SeverityLevel _Message_Severity;
			
			/// <summary>
			/// The severity levels of a message
			/// </summary>
			
			public enum SeverityLevel
			{
				/// <summary>
				/// Rendering selects the image by member name, not by numeric value, so reordering
				/// these members does not change which icon is shown.
				/// </summary>
				Warning,
				Information,
				Required,
				// the severities 020 Forecasting and 128 securityfreehelp give their messages; no
				// image is registered for them
				Critical,
				ErrorBanner
			}
			
			// METHODS
			/// <summary>
			/// Builds the table rows that display the message
			/// </summary>
			/// <returns>
			/// The title row, the detail row and a filler row
			/// </returns>
			
			public TableRow[] GetTableRows()
			{
				TableRow oFirstRow = new TableRow();
				
				TableRow oSecondRow = new TableRow();
				TableCell oTitleCell = new TableCell();
				TableCell oDetailCell = new TableCell();
				
				TableRow oThirdRow = new TableRow();
				TableCell oFiller = new TableCell();
				
				Image oMessageIcon = new Image();
				oMessageIcon.BorderStyle = BorderStyle.None;
				oMessageIcon.ImageAlign = ImageAlign.Middle;
				// There is no default branch. Critical, ErrorBanner or a value cast from an integer
				// outside the members leaves ImageUrl unset, and the image renders without a source.
				switch(_Message_Severity)
				{
					case SeverityLevel.Information:
						oMessageIcon.ImageUrl = S_INFORMATION_IMG_PATH;
						break;
					case SeverityLevel.Required:
						oMessageIcon.ImageUrl = S_REQUIRED_IMG_PATH;
						break;
					case SeverityLevel.Warning:
						oMessageIcon.ImageUrl = S_WARNING_IMG_PATH;
						break;
				}
				TableCell oImgCell = new TableCell();
				// The icon column is fixed at 16 pixels so the title and detail cells in the
				// second column line up under each other.
				oImgCell.Width = new Unit(16, UnitType.Pixel);
				
				oImgCell.Controls.Add(oMessageIcon);
				
				// The title and detail share one CSS class, which keeps their left edges aligned.
				oDetailCell.CssClass = "LeftRightIndent";
				oDetailCell.Text = _MessageDetail;
				
				oTitleCell.Text = _MessageTitle;
				oTitleCell.ForeColor = System.Drawing.Color.Red;
				oTitleCell.CssClass = "LeftRightIndent";
				
				oFiller.Text = "&nbsp;";
				
				// A filler row to improve readability
				oThirdRow.Cells.Add(new TableCell { Text = "&nbsp;" });
				
				// Each row has two cells so the detail text is indented under the title, past the
				// icon column.
				oFirstRow.Cells.Add(oImgCell);
				oFirstRow.Cells.Add(oTitleCell);
				
				oSecondRow.Cells.Add(oFiller);
				oSecondRow.Cells.Add(oDetailCell);
				
				// The order here fixes the layout: icon and title first, detail below, filler
				// last. Reordering it moves the detail above its title.
				TableRow[] oReturnArray = new TableRow[3];
				oReturnArray[0] = oFirstRow;
				oReturnArray[1] = oSecondRow;
				oReturnArray[2] = oThirdRow;
				
				return oReturnArray;
			}
			
			// PROPERTIES
			/// <summary>
			/// [ReadOnly] The title of the message
			/// </summary>
			/// <value>
			/// The title text
			/// </value>
			
			public string MessageTitle
			{
				get
				{
					// NO SETTER NEEDED!!!
					return _MessageTitle;
				}
			}
			
			/// <summary>
			/// [ReadOnly] The full detail of the message
			/// </summary>
			/// <value>
			/// The detail text
			/// </value>
			
			public string MessageDetail
			{
				get
				{
					// NO SETTER NEEDED!!!
					return _MessageDetail;
				}
			}
			
		}
	}
}
