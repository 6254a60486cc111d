namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// Numeric order matters: line appearances take 0 to 19, soft buttons 20 to 25 and hard keys
	/// start at 26, so code may test button kind by range.
	/// </summary>
	public enum ePhoneButtons
	{
		// The Line Appearance buttons have to be first and contiguous.
		// The soft buttons have to be somewhere between the Line Appearance buttons and the non-Line Appearance buttons.
		// The next block must contain all LINE APPEARANCE
		// WORKSTATION PHONE KEYS in the exact order as listed below.
		LineAppereance1 = 0,
		LineAppereance2 = 1,
		LineAppereance3 = 2,
		LineAppereance4 = 3,
		LineAppereance5 = 4,
		LineAppereance6 = 5,
		LineAppereance7 = 6,
		LineAppereance8 = 7,
		LineAppereance9 = 8,
		LineAppereance10 = 9,
		LineAppereance11 = 10,
		LineAppereance12 = 11,
		LineAppereance13 = 12,
		LineAppereance14 = 13,
		LineAppereance15 = 14,
		LineAppereance16 = 15,
		LineAppereance17 = 16,
		LineAppereance18 = 17,
		LineAppereance19 = 18,
		LineAppereance20 = 19,


		// workstation phone soft key buttons
		SoftButton1 = 20,
		SoftButton2 = 21,
		SoftButton3 = 22,
		SoftButton4 = 23,
		SoftButton5 = 24,
		SoftButton6 = 25,

		// The next block must contain all NON-LINE APPEARANCE
		// WORKSTATION PHONE KEYS in the exact order as listed below.
		SuperKey = 26,	   // this is the THE "SUPERKEY" hard button
		Hold = 27,	       // this is the The "HOLD" hard button
		TransConf = 28,    // this is the The "TRANS/CONF" hard button
		Cancel = 29,       // this is the The "CANCEL" hard button
		Redial = 30,       // this is the The "REDIAL" hard button
		Speaker = 31,      // this is The "SP-PHONE" hard button on the phone
		Message = 32,	   // this is The "MSG" hard button on the phone
		/// <summary>
		/// Microphone and Ringer are virtual keys that index status lamps and are never pressed.
		/// </summary>
		Microphone = 33,   // virtual, never actually pressed, The Mute mic
		Ringer = 34	       // virtual, never actually pressed, The Ringer
	}
}
